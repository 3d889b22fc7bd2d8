/*
 * Raises ON_DESTROY when Unity destroys the object, which CenterMsgMediator hears through
 * view.dispatcher and then unsubscribes.
 */
using strange.extensions.mediation.impl;
using static GamesEvent;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.api;
using UnityEngine;

public class CenterMsgView : View {

	[Inject]
	public IEventDispatcher dispatcher	{ get; set; }

	private void OnDestroy()
	{
		dispatcher.Dispatch(GameEvents.ON_DESTROY);
	}

}
