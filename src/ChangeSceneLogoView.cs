/*
 * Signals its mediator with ON_DESTROY when Unity destroys it, so the mediator drops its
 * references and listeners.
 */
using static GamesEvent;
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

public class ChangeSceneLogoView : View
{		

	[Inject]
	public IEventDispatcher dispatcher	{ get; set; }

	private void OnDestroy()
	{
		dispatcher.Dispatch(GameEvents.ON_DESTROY);
	}

}
