/*
 * Button view for the machine-testing menu. A click picks a scene-load event from the GameObject's
 * name and dispatches it on the context dispatcher, with the name as payload; a name matching none
 * of the three cases sends nothing. Hovering saves the current look in a ButtonLook, turns the
 * label black and swaps in a highlight sprite from Resources, and leaving restores the saved look.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MachineTestingBtnView : View, IPointerEnterHandler, IPointerExitHandler {
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher contextdispatcher {get;set;}
	public void isOnClick ()
	{
		switch (name) {
		case "ButtonSetting":
			contextdispatcher.Dispatch (GameMenuEvent.GameMenuEvents.LOAD_TESTING_BUTTON_SCENE, name);
			break;
		case "SoundTesting":
			contextdispatcher.Dispatch (GameMenuEvent.GameMenuEvents.LOAD_TESTING_SOUND_SCENE, name);
			break;
		case "ScreenTesting":
			contextdispatcher.Dispatch (GameMenuEvent.GameMenuEvents.LOAD_TESTING_SCREEN_SCENE, name);
			break;
		}
	}

	// The look before the pointer entered, put back when it leaves.
	ButtonLook m_look;

	/// <summary>
	/// Highlights on hover; exit puts the look back.
	/// </summary>
	public void OnPointerEnter(PointerEventData eventData)
	{
		m_look = new ButtonLook(this);
		GetComponentInChildren<Text>().color = Color.black;
		GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/GameMenu/images/others/blue-back-c");
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		m_look.PutBack(this);
	}
}
