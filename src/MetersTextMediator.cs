/*
 * Mediator whose work is lifecycle bookkeeping: on registration it listens for the view's
 * ON_DESTROY, and when that arrives OnRemove takes the same listener off again. The finalizer only
 * writes a log line.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

public class MetersTextMediator : EventMediator {
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher contextDispatcher{ get; set; }

	[Inject]
	public MetersTextView view {get;set;}

	[Inject]
	public IPlatFormService platForm {get;set;}

	private void Listen(bool IsListen)
	{
		view.dispatcher.UpdateListener (IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
	}

	public override void OnRegister ()
	{
		Listen (true);
	}

	public override void OnRemove(){
		Listen (false);
	}

	~MetersTextMediator(){
		Debug.Log("~MetersTextMediator");
	}
}
