/*
 * Turns a click on a settings-list button into a context event picked by the button's GameObject
 * name, passing that name along. Most names request a scene load, while GameHistory dispatches the
 * OpenHistory input with PRESSED. A name not listed does nothing. Hovering saves the current look
 * and shows black text on a blue sprite, and leaving restores the saved look.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using Platform;
using UnityEngine.EventSystems;

public class SettingTestListMenuBtnView : View, IPointerEnterHandler, IPointerExitHandler
{
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher contextdispatcher { get; set; }

    [Inject]
    public IMenuPasswordSettingState state { get; set; }

    public void isOnClick()
    {
        // These names line up with those the canvas mediator gives from its item list.
        switch (this.name)
        {
            case "RecordsSetting":
                contextdispatcher.Dispatch(GameMenuEvent.GameMenuEvents.LOAD_RECORDS_SETTING_SCENE, this.name);
                break;
            case "CoinSetting":
                contextdispatcher.Dispatch(GameMenuEvent.GameMenuEvents.LOAD_COIN_SETTING_SCENE, this.name);
                break;
            case "FunctionSetting":
                contextdispatcher.Dispatch(GameMenuEvent.GameMenuEvents.LOAD_NEW_FUNCTION_SETTING_SCENE, this.name);
                break;
            case "PasswordSetting":
                contextdispatcher.Dispatch(GameMenuEvent.GameMenuEvents.LOAD_PASSWORD_SETTING_SCENE, this.name);
                break;
            case "ButtonSetting":
                contextdispatcher.Dispatch(GameMenuEvent.GameMenuEvents.LOAD_TESTING_BUTTON_SCENE, this.name);
                break;
            case "TestingMachine":
                contextdispatcher.Dispatch(GameMenuEvent.GameMenuEvents.LOAD_TESTING_SCENE, this.name);
                break;
            case "EventList":
                contextdispatcher.Dispatch(GameMenuEvent.GameMenuEvents.LOAD_EVENT_LIST_SCENE, this.name);
                break;
            case "GameHistory":
                // Sends the OpenHistory input event with PRESSED as data instead of a scene-load
                // event carrying the name.
                contextdispatcher.Dispatch(IOButtonEvent.InputButtonEvents.OpenHistory, IOButtonEvent.ButtonStatus.PRESSED);
                break;
            case "AccountingSystemSetting":
                contextdispatcher.Dispatch(GameMenuEvent.GameMenuEvents.LOAS_ACCOUNTING_SYSTEM_SETTING_SCENE, this.name);
                break;

        }
    }

    // The look before the pointer entered, put back when it leaves.
    ButtonLook m_look;

    /// <summary>
    /// Hover swaps text colour and sprite; exit puts them back.
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData)
    {
        // Must be captured before the changes below, or exit would restore the hover look.
        m_look = new ButtonLook(this);
        this.GetComponentInChildren<UnityEngine.UI.Text>().color = Color.black;
        this.GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("Sprites/GameMenu/images/others/blue-back-c");
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        // Restores what the most recent enter saved.
        m_look.PutBack(this);
    }
}
