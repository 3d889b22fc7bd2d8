/*
 * Sends mouse presses as AUTO_BUTTON_ON_CLICK and destruction as ON_DESTROY on the injected
 * dispatcher used by MenuButtonMediator.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class MenuButtonView : View
{
	[Inject]
	public IEventDispatcher dispatcher { get; set; }

	void OnMouseDown()
	{
		dispatcher.Dispatch(ButtonEvent.ButtonEvents.AUTO_BUTTON_ON_CLICK);
	}
	
	void OnDestroy()
	{
		dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
	}
}
