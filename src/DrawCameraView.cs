/*
 * Camera view whose public moveDone sends DRAW_CEMARA_MOVE_DONE on the context-wide dispatcher, so
 * any listener in the context receives it.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class DrawCameraView : View
{
	[Inject(strange.extensions.context.api.ContextKeys.CONTEXT_DISPATCHER)]
	
	public IEventDispatcher contextDispatcher { get; set; }

	public void moveDone()
	{
		contextDispatcher.Dispatch(GamesEvent.CemaeraEvents.DRAW_CEMARA_MOVE_DONE);
	}
	
	private void OnDestroy()
	{
	}
}
