/*
 * Forwards mouse-down on this object's collider, and the object's destruction, as events on its
 * injected dispatcher for HelpExitButtonMediator.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using static GamesEvent;
using strange.extensions.dispatcher.eventdispatcher.api;

public class HelpExitButtonView : View {

	[Inject]
	public IEventDispatcher dispatcher { get; set; }

	void OnMouseDown ()
	{
		dispatcher.Dispatch (ButtonEvent.ButtonEvents.AUTO_BUTTON_ON_CLICK);
	}


	void OnDestroy(){
		dispatcher.Dispatch (GamesEvent.GameEvents.ON_DESTROY);
	}
}
