/*
 * Mediator for ExitPWDBtnFunView: it receives the context dispatcher and its view by injection,
 * and its OnRegister subscribes to nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

public class ExitPWDBtnFunMediator : EventMediator {
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher contextDispatcher{ get; set; }

	[Inject]
	public ExitPWDBtnFunView view {get;set;}

	public override void OnRegister ()
	{
	}

}
