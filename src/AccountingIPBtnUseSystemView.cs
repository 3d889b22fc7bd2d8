using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Button that toggles the accounting link and turns its label black on hover.
/// </summary>
public class AccountingIPBtnUseSystemView : View, IPointerEnterHandler, IPointerExitHandler
{
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public strange.extensions.dispatcher.eventdispatcher.api.IEventDispatcher contextdispatcher { get; set; }

    [Inject]
    public IEventDispatcher dispatcher { get; set; }

    public void isOnClick()
    {
        // The use-system mediator flips ws_state and saves; the canvas mediator relabels on that save.
        contextdispatcher.Dispatch(AccountingSystemEvent.ButtonEvent.USE_SYSTEM);
    }

    void OnDestroy()
    {
        dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
    }

    // The look before the pointer entered, put back when it leaves.
    ButtonLook m_look;

    public void OnPointerEnter(PointerEventData eventData)
    {
        m_look = new ButtonLook(this);
        this.GetComponentInChildren<Text>().color = Color.black;
        // The sprite is loaded by Resources path on every hover.
        this.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/GameMenu/images/others/blue-back-c");
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        m_look.PutBack(this);
    }
}
