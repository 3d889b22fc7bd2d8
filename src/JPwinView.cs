/*
 * Sends presses on its collider, and its own destruction, through its injected dispatcher;
 * JPwinMediator enables that collider only after the amount has finished counting.
 */
using UnityEngine;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;

public class JPwinView : View
{	
	[Inject]
	public IEventDispatcher dispatcher { get; set;}
	
	private void OnDestroy()
	{
        dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
	}
	
	private void OnMouseDown()
	{
		dispatcher.Dispatch( ButtonEvent.ButtonEvents.AUTO_BUTTON_ON_CLICK );
	}
	
}
