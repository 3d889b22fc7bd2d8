/*
 * Drives the button that shows the current denomination, set from game.denom at registration and
 * again on each CHANGE_DENOM. A base-game click only sends a Denom input press. The sound plays
 * later, when DENOM_BUTTON_CLICKED arrives on the shared dispatcher. objs.denomBtn marks the
 * button as registered, and objs.recoveryDenomBtn is also set during recovery.
 */
using static GamesEvent;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;

public class DenomButtonMediator : CommonMediator
{
    [Inject]
    public DenomButtonView view { get; set; }

    [Inject]
    public IBaseGameHistory baseHistory { get; set; }

    [Inject]
    public IFreeGameHistory freeHistory { get; set; }

    [Inject]
    public IRecoveryGameState recoveryState { get; set; }

    [Inject]
    public IBaseGameRecovery baseRecovery { get; set; }

    [Inject]
    public IGambleGameHistory gambleHistory { get; set; }

    private TextMesh denom;
    private SpriteRenderer sprite;
    private AudioSource audio;

	public override void OnRegister()
	{
        denom = view.transform.FindChild("text").GetComponent<TextMesh>();
        sprite = view.GetComponent<SpriteRenderer>();
        audio = view.GetComponent<AudioSource>();
        // initObjData writes to denom, so it must follow the FindChild above.
        initObjData();
        //  监听
        Listen(true);
        objs.denomBtn = true;
	}

    public override void OnRemove()
    {
        denom = null;
        sprite = null;
        audio.Stop();
        audio = null;
        //  移除监听
        Listen(false);
    }

    //  监听消息
    private void Listen(bool IsListen)
    {

        view.dispatcher.UpdateListener(IsListen, GameEvents.ON_DESTROY, OnRemove);
        view.dispatcher.UpdateListener(IsListen, ButtonEvent.ButtonEvents.DENOM_BUTTON_ON_CLICK, onClick);
        dispatcher.UpdateListener(IsListen, GameEvents.CHANGE_DENOM, onChangeDenom);
        dispatcher.UpdateListener(IsListen, ButtonEvent.ButtonEvents.DENOM_BUTTON_CLICKED, playAudio);

    }

    private void onClick()
    {
        if (state.currentScene == GameScenes.BASE_GAME)
        {
            dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.Denom, IOButtonEvent.ButtonStatus.PRESSED);
        }
    }

    private void playAudio() {
        audio.volume = game.voiceLevel;
        audio.Play();
    }

    private void onChangeDenom()
    {
        // "#.##" keeps up to two decimals and drops trailing zeros: 0.5 shows ".5", 2 shows "2",
        // and 0 shows an empty string.
        denom.text = game.denom.ToString("#.##");
    }


    private void initObjData()
    {
        // Both branches set the same text; recovery only adds the objs.recoveryDenomBtn flag.
        if( recoveryState.needRecovery ) {
            denom.text = game.denom.ToString("#.##");
            objs.recoveryDenomBtn = true;
        }
        else {
            denom.text = game.denom.ToString("#.##");
        }
    }

}
