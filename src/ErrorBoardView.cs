/*
 * Carries in evt the event the board shows, which the mediator reads at registration, and raises
 * ON_DESTROY when destroyed.
 */
using static GamesEvent;
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

public class ErrorBoardView : View
{	

	public ITotalEvent evt;

	[Inject]
	public IEventDispatcher dispatcher	{ get; set; }

	private void OnDestroy()
	{
		dispatcher.Dispatch(GameEvents.ON_DESTROY);
	}

}
