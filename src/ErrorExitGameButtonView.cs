/*
 * Sends mouse presses on its collider as AUTO_BUTTON_ON_CLICK and its own destruction as
 * ON_DESTROY. Both go on the injected dispatcher that its mediator listens to.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class ErrorExitGameButtonView : View
{
	[Inject]
	public IEventDispatcher dispatcher { get; set; }
	
	void OnMouseDown()
	{
		dispatcher.Dispatch(ButtonEvent.ButtonEvents.AUTO_BUTTON_ON_CLICK);
	}
	
	private void OnDestroy()
	{
		dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
	}
}
