/*
 * Raises ON_DESTROY when Unity destroys the board, so IOSStartMsgMediator unsubscribes and clears
 * its sprites.
 */
using static GamesEvent;
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

public class IOSStartMsgView : View
{	
	[Inject]
	public IEventDispatcher dispatcher	{ get; set; }


	private void OnDestroy()
	{
		dispatcher.Dispatch(GameEvents.ON_DESTROY);
	}
}
