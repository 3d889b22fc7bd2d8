/*
 * Raises ON_DESTROY on destruction so GameSeqMsgMediator removes its listeners from the
 * dispatchers.
 */
using strange.extensions.mediation.impl;
using static GamesEvent;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.api;
using UnityEngine;

public class GameSeqMsgView : View {

	[Inject]
	public IEventDispatcher dispatcher	{ get; set; }

	private void OnDestroy()
	{
		dispatcher.Dispatch(GameEvents.ON_DESTROY);
	}

}
