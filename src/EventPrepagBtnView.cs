/*
 * Button view whose isOnClick sends PRE_PAGE on the context-wide dispatcher. EventCanvasMediator
 * subscribes to that event and moves its page back by six.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.context.api;
using strange.extensions.mediation.impl;

using UnityEngine;

//**********************************************************************
//**********************************************************************	
public class EventPrepagBtnView : View 
{
	//------------------------------------------------------------------------
	#region Strage注入
	
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher contextdispatcher { get; set; }

	/// <summary>
	/// This is a second, local dispatcher, separate from contextdispatcher; click events are not
	/// sent on it.
	/// </summary>
	[Inject]
	public IEventDispatcher dispatcher { get; set; }	
	#endregion	
	
	//------------------------------------------------------------------------
	~EventPrepagBtnView()
	{
		Debug.Log("~EventPrepagBtnView");
	}	
	
	void OnDestroy()
	{
		Debug.Log("EventPrepagBtnView OnDestory");
	}	
	//------------------------------------------------------------------------
	public void isOnClick()
	{		
        // The game object's name goes out as the payload. The canvas handler takes no argument, so
        // the name is not used there.
        contextdispatcher.Dispatch(EventsButtonEvent.ButtonEvents.PRE_PAGE, name);
	}
}
