/*
 * Mediator bound to ExitBtnView that holds the injected view and registers no listeners.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;

using UnityEngine;

using Platform;

public class ExitBtnMediator : EventMediator 
{	
	
	[Inject]
	public ExitBtnView view { get; set; }
	
	public override void OnRegister()
	{
	}
}
