/*
 * Sets up the base-game camera and its sounds. OnRegister loads ten rolling clips and four symbol
 * clips, fits the camera, and sends MAIN_CEMARA_INIT_DONE outside history. Each SPIN plays the
 * next rolling clip on source 0 in rotation. The wild animation plays the top symbol's voice on
 * source 1 and may ring the alarm bell on source 2; LOCK stops all three and CHANG_VOICE reapplies
 * the volume. The rotation index is the only state carried between calls.
 */
using static GamesEvent;
using static IOButtonEvent;
using System;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

public class GameMainCameraMediator : CommonMediator
{
    [Inject]
    public GameMainCameraView view{ get; set; }

    [Inject]
    public IMathRNG rng { get; set; }

    protected Camera camera;
    protected AudioSource[] audio;
    protected AudioClip[] rollings;
    protected AudioClip[] symbols;
    /// <summary>
    /// Index of the next rolling clip; playRollingAudio sets it back to 0 after the last one.
    /// </summary>
    protected byte roolingAudioIndex;

    public override void OnRegister()
    {
        Listen(true);
        rollings = new AudioClip[10];
        for (byte i = 0; i < 10; i++)
        {
            rollings[i] = Resources.Load<AudioClip>("Music/basegame/rolling" + i);
        }

        symbols = new AudioClip[4];
        for(byte i = 0; i < 4; i++)
        {
            symbols[i] = Resources.Load<AudioClip>("Music/common/symbol" + i);
        }

        audio = view.GetComponents<AudioSource>();
        // Source 2 gets the alarm bell once here; later handlers only play or stop it.
        audio[2].clip = Resources.Load<AudioClip>("Music/basegame/alarmbell");

        camera = view.GetComponent<Camera>();
        if (this.state.currentState != GameStates.HISTORY)
        {
            this.dispatcher.Dispatch(CemaeraEvents.MAIN_CEMARA_INIT_DONE);
        }

        roolingAudioIndex = 0;

        camera.rect = new Rect(0.0f, 0.0f, 1.0f, 1.0f);
        camera.orthographicSize = 3.58f;

    }
    

    public override void OnRemove()
    {
        for (byte i = 0; i < 10; i++)
        {
            rollings[i] = null;
        }
        rollings = null;

        for (byte i = 0; i < 4; i++)
        {
            symbols[i] = null;
        }
        symbols = null;

        // Stops each source and detaches its clip, so UnloadUnusedAssets below can free the loaded
        // clips.
        for (byte i = 0; i < audio.Length; i++)
        {
            audio[i].Stop();
            audio[i].clip = null;
            audio[i] = null;
        }

        camera = null;

        Resources.UnloadUnusedAssets();
        Listen(false);
    }

    protected void Listen (bool IsListen)
    {
        view.dispatcher.UpdateListener (IsListen, GameEvents.ON_DESTROY, OnRemove);
        dispatcher.UpdateListener(IsListen, GameEvents.ON_BASE_GAME, showCamera);
        dispatcher.UpdateListener(IsListen, LineEvent.LineEvents.START_PLAY_WILD_ANIMATION, goToFlickAllWild);
        dispatcher.UpdateListener(IsListen, GameEvents.SPIN, playRollingAudio);
        dispatcher.UpdateListener(IsListen, GameEvents.RETURN_TO_BASE_GAME_FROM_HELP, showCamera);
        dispatcher.UpdateListener(IsListen, GameEvents.LOCK, locked);
        dispatcher.UpdateListener(IsListen, ButtonEvent.ButtonEvents.CHANG_VOICE, voiceChange);
    }

    protected void hideCamera()
    {
        camera.enabled = false;
    }

    protected void showCamera()
    {
        camera.enabled = true;
    }

    /// <summary>
    /// Post-increment plays rollings[index] and then advances. At 10 the index resets, so the clips
    /// cycle 0 to 9: index 9 plays rolling9, becomes 10, and goes back to 0.
    /// </summary>
    protected void playRollingAudio()
    {
        audio[0].clip = rollings[roolingAudioIndex++];
        audio[0].loop = false;
        audio[0].volume = this.game.voiceLevel;
        audio[0].Play();

        if (roolingAudioIndex == rollings.Length)
        {
            roolingAudioIndex = 0;
        }
    }

    protected void goToFlickAllWild(IEvent eve)
    {
        // Only ids above -1 play, and the id indexes the four symbol clips.
        if (rng.topSymbolID > -1)
        {
            audio[1].clip = symbols[rng.topSymbolID];
            audio[1].loop = false;
            audio[1].volume = this.game.voiceLevel;
            audio[1].Play();

            // With no win lines the bell is skipped, because the check below reads entry 0.
            if (rng.winLineDatas.Count <= 0)
                return;
            // Rings the bell when the first win line's SymbolID is 1 and the line is not yet
            // marked used.
            if(rng.winLineDatas[0].SymbolID == 1 && rng.winLineDatas[0].uesed == false)
            {
                audio[2].volume = this.game.voiceLevel;
                audio[2].Play();
            }
        }
    }

    protected void voiceChange()
    {
        for(int i = 0; i < audio.Length; i++)
        {
            audio[i].volume = game.voiceLevel;
        }
    }

    /// <summary>
    /// Silences rolling, symbol and bell sources 0 to 2 when the machine locks.
    /// </summary>
    protected void locked()
    {
        audio[0].Stop();
        audio[1].Stop();
        audio[2].Stop();
    }
}
