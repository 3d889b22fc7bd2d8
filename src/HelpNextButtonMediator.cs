/*
 * Turns a press of the help screen's next button into a HELP_NEXT event on the mediator's
 * dispatcher, where HelpPageMediator listens for it, and plays the button's AudioSource. The raw
 * click and the view's destruction arrive on the view's own dispatcher, and OnRemove runs on that
 * destruction notice.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
public class HelpNextButtonMediator:CommonMediator
{
	[Inject]
	public HelpNextButtonView view { get; set;}
	
	private AudioSource audio;
	
	public HelpNextButtonMediator()
	{
	}
	
	public override void OnRegister()
	{
		audio = view.GetComponent<AudioSource>();
		Listen(true);
		initObjData();
	}
	
	public override void OnRemove()
	{
		audio.Stop();
		audio.clip = null;
		audio = null;
		Listen(false);
	}
	
	private void Listen(bool IsListen)
	{
		view.dispatcher.UpdateListener(IsListen,GamesEvent.GameEvents.ON_DESTROY,OnRemove);
		view.dispatcher.UpdateListener(IsListen,ButtonEvent.ButtonEvents.AUTO_BUTTON_ON_CLICK,onClick);
	}
	
	private void onClick()
	{
		dispatcher.Dispatch(ButtonEvent.ButtonEvents.HELP_NEXT);
        // The volume is read on every click, so a change made with the voice button applies from
        // the next press.
        audio.volume = game.voiceLevel;       
        audio.Play();
	}
	
	private void initObjData()
	{
		if(state.currentState == GamesEvent.GameStates.GAME_IDLE)
		{
			
		}else if(state.currentState == GamesEvent.GameStates.FREE_SELECT)
		{
						
		}else if(state.currentState == GamesEvent.GameStates.FREE_GAME)
		{
		}
	}
}
