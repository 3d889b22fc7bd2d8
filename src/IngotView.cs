/*
 * Clickable ingot that dispatches ON_INGOT_CLICK on mouse-down only while used is false, and
 * ON_DESTROY when destroyed.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

public class IngotView : View
{
	public Material darkFont;
	public bool used;
	
	[Inject]
	public strange.extensions.dispatcher.eventdispatcher.api.IEventDispatcher dispatcher { get; set; }
	
	void OnMouseDown()
	{
		if(!used)
		{
			dispatcher.Dispatch(GamesEvent.DrawEvents.ON_INGOT_CLICK);
		}
	}
	
	void OnDestroy()
	{
		// The material reference is dropped before ON_DESTROY is dispatched.
		darkFont = null;
		
		dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
	}
}
