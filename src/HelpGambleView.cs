/*
 * Reports its own destruction as ON_DESTROY on its injected dispatcher, so the gamble-limit
 * mediator can unsubscribe.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using static GamesEvent;

public class HelpGambleView : View {

	[Inject]
	public IEventDispatcher dispatcher { get; set; }
	void OnDestroy(){
		dispatcher.Dispatch (GamesEvent.GameEvents.ON_DESTROY);
	}
}
