/*
 * Raises ON_DESTROY when destroyed so JpHitMarkMediator drops its references and removes its
 * listeners.
 */
using static GamesEvent;
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

public class JpHitMarkView : View {

	[Inject]
	public IEventDispatcher dispatcher	{ get; set; }

	private void OnDestroy()
	{
		dispatcher.Dispatch(GameEvents.ON_DESTROY);
	}
}
