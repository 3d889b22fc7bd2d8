/*
 * Raises ON_DESTROY when destroyed, which the free times mediator handles by tearing itself down.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

public class FreeTimesView : View 
{
	[Inject]
	public strange.extensions.dispatcher.eventdispatcher.api.IEventDispatcher dispatcher { get; set; }
	
	void OnDestroy()
	{
		dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
	}
}
