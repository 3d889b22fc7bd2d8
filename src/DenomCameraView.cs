/*
 * Reports this view's destruction as ON_DESTROY on its injected dispatcher, where
 * DenomCameraMediator listens so it can unregister.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class DenomCameraView : View
{
	[Inject]
	public IEventDispatcher dispatcher { get; set; }

	private void OnDestroy()
	{
		dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
	}
}
