/*
 * Raises ON_DESTROY when Unity destroys the board, prompting ExitBoardMediator to unsubscribe and
 * drop its sprite.
 */
using static GamesEvent;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;

public class ExitBoardView : View {

	[Inject]
	public IEventDispatcher dispatcher	{ get; set; }

	private void OnDestroy()
	{
		dispatcher.Dispatch(GameEvents.ON_DESTROY);
	}

}
