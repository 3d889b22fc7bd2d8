/*
 * Button view whose click handler broadcasts RETURN_TO_BASE_GAME, with false as the payload, on
 * the context-wide dispatcher.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
public class ExitMetersBtnView : View  {
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher contextdispatcher {get;set;}
	public void isOnClick ()
	{
		contextdispatcher.Dispatch (GamesEvent.GameEvents.RETURN_TO_BASE_GAME, false);

	}
}
