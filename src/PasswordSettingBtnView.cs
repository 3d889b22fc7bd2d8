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
	/// <summary>
	/// Highlights on hover. Exit does not restore the look.
	/// </summary>
	public void OnPointerEnter(PointerEventData eventData)
	{
		GetComponentInChildren<Text>().color = Color.black;
		GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/GameMenu/images/others/blue-back-c");
	}

	public void OnPointerExit(PointerEventData eventData)
	{
	}
}
