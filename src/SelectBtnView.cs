/*
 * Holds the button's colour string, set on the object, and forwards mouse-down and destruction as
 * events on its injected dispatcher for SelectBtnMediator.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using static ButtonEvent;
using static GamesEvent;

public class SelectBtnView : View {

	public string color;

	[Inject]
	public strange.extensions.dispatcher.eventdispatcher.api.IEventDispatcher dispatcher { get; set; }
	void OnDestroy(){
		dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
	}

	void OnMouseDown ()
	{
		dispatcher.Dispatch (ButtonEvent.ButtonEvents.AUTO_BUTTON_ON_CLICK);
	}
}
