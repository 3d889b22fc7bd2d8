/*
 * Relays Unity's destroy and mouse-down callbacks to the injected dispatcher as ON_DESTROY and
 * AUTO_BUTTON_ON_CLICK, which the board mediator handles.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

public class FreeCompleteBoardView : View 
{
	[Inject]
	public strange.extensions.dispatcher.eventdispatcher.api.IEventDispatcher dispatcher { get; set; }
	
	void OnDestroy()
	{
		dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
	}
	
	void OnMouseDown()
	{
		dispatcher.Dispatch(ButtonEvent.ButtonEvents.AUTO_BUTTON_ON_CLICK);
	}
}
