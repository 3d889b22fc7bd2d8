/*
 * Mediator for the previous-page button view, holding an injected context dispatcher, the view and
 * the platform service. OnRegister subscribes to nothing, so the page change comes only from the
 * view dispatching PRE_PAGE itself.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;

using UnityEngine;

using Platform;

public class EventPrepagBtnMediator : EventMediator 
{
	//------------------------------------------------------------------------
	#region Strage注入
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher contextDispatcher { get; set; }
	
	[Inject]
	public EventPrepagBtnView view { get; set; }
	
	[Inject]
	public IPlatFormService platForm{get;set;}
	
	#endregion
	
	//------------------------------------------------------------------------
	~EventPrepagBtnMediator()
	{
		Debug.Log("~EventBtnMediator");
	}
	
	//------------------------------------------------------------------------
	public override void OnRegister()
	{
	}
}
