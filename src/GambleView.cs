/*
 * Dispatches ON_DESTROY when destroyed, which GambleMediator handles by running OnRemove.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;


public class GambleView : View 
{
	[Inject]
	public IEventDispatcher dispatcher { get; set;}

	private void OnDestroy()
	{
		dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
	}

}
