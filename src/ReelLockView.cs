/*
 * Raises ON_DESTROY on the injected dispatcher when Unity destroys it, so its mediator
 * unsubscribes.
 */
using UnityEngine;
using static GamesEvent;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
 
public class ReelLockView : View
{
	[Inject]public IEventDispatcher dispatcher{ get; set;}

	void OnDestroy()
	{
		dispatcher.Dispatch (GameEvents.ON_DESTROY);
	}
}
