/*
 * Mediator for the next-page button view, holding an injected context dispatcher, the view and the
 * platform service. OnRegister subscribes to nothing, so the page change comes only from the view
 * dispatching NEXT_PAGE itself.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;


using UnityEngine;

using Platform;

public class EventNextpagBtnMediator : EventMediator 
{
	//------------------------------------------------------------------------
	#region Strage注入
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher contextDispatcher { get; set; }
	
	[Inject]
	public EventNextpagBtnView view { get; set; }
	
	[Inject]
	public IPlatFormService platForm{get;set;}
	
	#endregion
	
	//------------------------------------------------------------------------
	~EventNextpagBtnMediator()
	{
		Debug.Log("~EventNextpagBtnMediator");
	}
	
	//------------------------------------------------------------------------
	public override void OnRegister()
	{
	}
}
