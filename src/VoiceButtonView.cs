/*
 * Forwards mouse presses on this object's collider, and its own destruction, to its injected
 * dispatcher, where VoiceButtonMediator listens.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class VoiceButtonView : View
{
	[Inject]
	public IEventDispatcher dispatcher { get; set; }
	
	private void OnMouseDown()
	{
		dispatcher.Dispatch( ButtonEvent.ButtonEvents.AUTO_BUTTON_ON_CLICK );
	}
	
	private void OnDestroy()
	{
        dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
	}
	
}
