/*
 * Sets up the free-game camera and its sounds. OnRegister loads four symbol clips and the alarm
 * bell, starts the first AudioSource at the shared voice level, sizes the camera, and announces
 * that it is ready unless history is shown. Handlers then play a symbol voice on source 1 when the
 * wild animation starts, ring the bell on source 2, and stop the music or bell at completion or
 * retrigger. Every handler indexes sources 0 to 2, so the view needs at least three AudioSources.
 */
using static GamesEvent;
using static IOButtonEvent;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

public class FreeGameMainCameraMediator : CommonMediator
{
    [Inject]
    public FreeGameMainCameraView view { get; set; }

    [Inject]
    public IMathRNG rng { get; set; }

    protected Camera camera;
    protected AudioSource[] audio;
    protected AudioClip[] symbols;

    protected byte roolingAudioIndex;

    public override void OnRegister()
    {
        Listen(true);
        symbols = new AudioClip[4];
        for (byte i = 0; i < 4; i++)
        {
            // Loads "Music/common/symbol0" to "symbol3"; the array index is the symbol id that
            // goToFlickAllWild looks up.
            symbols[i] = Resources.Load<AudioClip>("Music/common/symbol" + i);
        }

        audio = view.GetComponents<AudioSource>();
        audio[0].volume = game.voiceLevel;
        audio[0].Play();
        audio[2].clip = Resources.Load<AudioClip>("Music/basegame/alarmbell");

        camera = view.GetComponent<Camera> ();

        roolingAudioIndex = 0;

        // A history replay does not send FREE_MAIN_CEMARA_INIT_DONE, so anything that waits on it
        // is not triggered while history is shown.
        if (this.state.currentState != GameStates.HISTORY)
        {
            this.dispatcher.Dispatch(CemaeraEvents.FREE_MAIN_CEMARA_INIT_DONE);
        }

        camera.rect = new Rect(0.0f, 0.0f, 1.0f, 1.0f);
        // Orthographic size is half the view height in world units, so 4.26 in history shows more
        // of the scene than the normal 3.58.
        if (this.state.currentState == GameStates.HISTORY)
        {
            camera.orthographicSize = 4.26f;
        }
        else
        {
            camera.orthographicSize = 3.58f;
        }
    }

    public override void OnRemove()
    {
        camera = null;
        // Stops each source and detaches its clip before dropping it, so UnloadUnusedAssets below
        // can free the clips.
        for (byte i = 0; i < audio.Length; i++)
        {
            audio[i].Stop();
            audio[i].clip = null;
            audio[i] = null;
        }
        audio = null;

        for(byte i = 0; i < 4; i++)
        {
            symbols[i] = null;
        }
        symbols = null;

        Listen(false);
        Resources.UnloadUnusedAssets();
    }

    protected void Listen (bool IsListen)
    {
        view.dispatcher.UpdateListener (IsListen, GameEvents.ON_DESTROY, OnRemove);
        dispatcher.UpdateListener(IsListen, GameEvents.ON_FREE_GAME, showCamera);
        dispatcher.UpdateListener(IsListen, LineEvent.LineEvents.START_PLAY_WILD_ANIMATION, goToFlickAllWild);
        dispatcher.UpdateListener(IsListen, GameEvents.FREE_GAME_COMPLETED, closeFreeBGM);
        dispatcher.UpdateListener(IsListen, GameEvents.FREE_RETRIGGER, closeFreeAlarmBell);
        dispatcher.UpdateListener(IsListen, ButtonEvent.ButtonEvents.CHANG_VOICE, voiceChange);
    }

    /// <summary>
    /// Plays only when topSymbolID is above -1. The id then indexes the four-entry symbols array,
    /// so it must be 0 to 3.
    /// </summary>
    protected void goToFlickAllWild(IEvent eve)
    {
        if (rng.topSymbolID > -1)
        {
            audio[1].clip = symbols[rng.topSymbolID];
            audio[1].loop = false;
            audio[1].volume = game.voiceLevel;
            audio[1].Play();

            // The bell also needs the first win line's SymbolID to be 1, that line not yet used,
            // and the selected free-spin count below game.freegameTimesLimit.
            if(rng.winLineDatas[0].SymbolID == 1 && rng.winLineDatas[0].uesed == false && rng.freeSpinTimes[rng.freeSpinTimeSelect] < game.freegameTimesLimit)
            {
                audio[2].volume = game.voiceLevel;
                audio[2].Play();
            }
        }
    }

    protected void closeFreeBGM()
    {
        audio[0].Stop();
    }

    protected void closeFreeAlarmBell()
    {
        audio[2].Stop();
    }

    protected void showCamera()
    {
        camera.enabled = true;
    }

    /// <summary>
    /// Applies the current game.voiceLevel to every source after CHANG_VOICE.
    /// </summary>
    protected void voiceChange()
    {
        for(int i = 0; i < audio.Length; i++)
        {
            audio[i].volume = game.voiceLevel;
        }
    }
}
