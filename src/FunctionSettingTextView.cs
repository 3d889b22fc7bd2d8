/*
 * Text view that dispatches ON_DESTROY on its injected dispatcher when Unity destroys it, which
 * FunctionSettingTextMediator uses to remove its listeners. Its isOnClick does nothing.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;

using UnityEngine;

//**********************************************************************
//**********************************************************************	
public class FunctionSettingTextView : View 
{
	[Inject]
	public IEventDispatcher dispatcher { get; set; }	
	
	~FunctionSettingTextView()
	{
		Debug.Log("~FunctionSettingTextView");
	}	

	public void OnDestroy()
	{
		Debug.Log("FunctionSettingTextView OnDestory");
		// The dispatch runs after the log, while the dispatcher is still reachable, so the
		// mediator unsubscribes before this object is gone.
		this.dispatcher.Dispatch (GamesEvent.GameEvents.ON_DESTROY);
	}

	public void isOnClick()
	{		
	}
}
