/*
 * Reports its own destruction through its injected dispatcher, so HelpPageMediator can drop its
 * pages and listeners.
 */
using UnityEngine;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;

public class HelpPageView : View
{
	[Inject]
	public IEventDispatcher dispatcher { get; set;}
	
	private void OnDestroy()
	{
        dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
	}
}
