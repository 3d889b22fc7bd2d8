/*
 * Button view whose isOnClick sends NEXT_PAGE on the context-wide dispatcher. EventCanvasMediator
 * subscribes to that event and advances its page by six.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.context.api;
using strange.extensions.mediation.impl;

using UnityEngine;

//**********************************************************************
//**********************************************************************	
public class EventNextpagBtnView : View 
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
	~EventNextpagBtnView()
	{
		Debug.Log("~EventNextpagBtnView");
	}	
	void OnDestroy()
	{
		Debug.Log("EventNextpagBtnView OnDestory");
	}	
	//------------------------------------------------------------------------
	public void isOnClick()
	{		
        // The game object's name goes out as the payload. The canvas handler takes no argument, so
        // the name is not used there.
        contextdispatcher.Dispatch(EventsButtonEvent.ButtonEvents.NEXT_PAGE, name);
	}
}
