/*
 * When isOnClick runs, it sends LOAD_MAIN_MENU_SCENE with the game object's name on the
 * context-wide dispatcher.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.context.api;
using strange.extensions.mediation.impl;

using UnityEngine;

//**********************************************************************
//**********************************************************************	
public class ExitBtnView : View 
{
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher contextdispatcher { get; set; }		
	
	public void isOnClick()
	{		
        contextdispatcher.Dispatch (GameMenuEvent.GameMenuEvents.LOAD_MAIN_MENU_SCENE, name);
	}
}
