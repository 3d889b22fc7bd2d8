/*
 * Reports its own destruction through its injected dispatcher, so HelpPayTableMediator can release
 * its references and listeners.
 */
using UnityEngine;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;

public class HelpPayTableView : View
{
	[Inject]
	public IEventDispatcher dispatcher { get; set;}
	
	private void OnDestroy()
	{
        dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
	}
}
