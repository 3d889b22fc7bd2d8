/*
 * Holds two label sprites assigned on the object and forwards mouse-down as GAMBLE_BUTTON_ON_CLICK
 * and destruction as ON_DESTROY through its injected dispatcher for TakeWinBtnMediator.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using static GamesEvent;
using static ButtonEvent;

public class TakeWinBtnView : View {

	public Sprite onDisableSprite;
	public Sprite onEnableSprite;

	[Inject]
	public IEventDispatcher dispatcher { get; set; }
	void OnDestroy(){
		dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
	}
	void OnMouseDown ()
	{
		
		dispatcher.Dispatch (ButtonEvent.ButtonEvents.GAMBLE_BUTTON_ON_CLICK);
	}
}
