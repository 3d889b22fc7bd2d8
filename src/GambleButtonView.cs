/*
 * Sends mouse presses as BASE_GAME_GAMBLE_BUTTON_ON_CLICK, which the mediator gates through the
 * collider, and destruction as ON_DESTROY.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class GambleButtonView : View
{
	[Inject]
	public IEventDispatcher dispatcher { get; set; }

	void OnMouseDown()
	{
		dispatcher.Dispatch(ButtonEvent.ButtonEvents.BASE_GAME_GAMBLE_BUTTON_ON_CLICK);
	}
	
	void OnDestroy()
	{
		dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
	}
}
