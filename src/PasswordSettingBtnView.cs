using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PasswordSettingBtnView : View, IPointerEnterHandler, IPointerExitHandler {
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher contextdispatcher {get;set;}
	/// <summary>
	/// Sends the GameObject name as the payload, so listeners tell buttons apart by the names that
	/// PasswordSettingCanvasMediator assigns.
	/// </summary>
	public void isOnClick ()
	{
		contextdispatcher.Dispatch (PasswordSettingButtonEvent.ButtonEvents.CLICK_BUTTON, name);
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
