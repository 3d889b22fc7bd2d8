/*
 * Handles a button that, in the base game only, sends a StopSecondReel input press and plays its
 * click sound at game.voiceLevel. It listens on the view's dispatcher for AUTO_BUTTON_ON_CLICK,
 * and for ON_DESTROY, which runs OnRemove to stop the audio and unsubscribe.
 */
using static GamesEvent;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;

public class BetAddButtonMediator : CommonMediator
{

    [Inject]
    public BetAddButtonView view { get; set; }

    [Inject(ContextKeys.CONTEXT_VIEW)]
    public GameObject contextView { get; set; }

    protected AudioSource audio;

	public override void OnRegister()
	{
        audio = view.GetComponent<AudioSource>();
        //  监听
        Listen(true);
	}

    public override void OnRemove()
    {
        audio.Stop();
        audio = null;
        //  移除监听
        Listen(false);
    }

    //  监听消息
    private void Listen(bool IsListen)
    {
        view.dispatcher.UpdateListener(IsListen,GameEvents.ON_DESTROY,OnRemove);
        view.dispatcher.UpdateListener(IsListen, ButtonEvent.ButtonEvents.AUTO_BUTTON_ON_CLICK, onClick);
    }

    private void onClick()
    {
        // Outside the base game a click does nothing, not even the sound.
        if( state.currentScene == GameScenes.BASE_GAME) {
            dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.StopSecondReel, IOButtonEvent.ButtonStatus.PRESSED);
            playAudio();
        }
    }

    private void playAudio()
    {
        audio.volume = game.voiceLevel;
        audio.Play();
    }

}
