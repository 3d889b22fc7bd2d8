/*
 * Announces ON_DESTROY on its own injected dispatcher when Unity destroys the game object.
 * EventCanvasMediator listens for that event and drops its context-wide page listeners.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;

using UnityEngine;
using UnityEngine.UI;

//**********************************************************************
//**********************************************************************	
public class EventCanvasView : View 
{
	//**********************************************************************
	[Inject]
	public IEventDispatcher dispatcher { get; set; }	
	
	//------------------------------------------------------------------------
	~EventCanvasView()
	{
		Debug.Log("~EventCanvasView");
	}
	
	//------------------------------------------------------------------------
	void OnDestroy()
	{
		// The dispatch happens before the log, so the mediator unsubscribes before this object is
		// gone.
		this.dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
		Debug.Log("EventCanvasView OnDestory");
	}
	
}
