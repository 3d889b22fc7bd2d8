/*
 * Drives the free-select background and its messages across the two picks. After the fly animation
 * finishes it prompts for an ingot, after the ingot reveal it prompts for a coin, and after the
 * coin reveal it shows the chosen multiplier and spin count. It plays a voice clip at each of the
 * last two steps. On the coin reveal it also writes the choice into the selection history, then
 * waits three seconds before switching to the free game. On start it can rebuild the screen from
 * recovery data or saved history.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;

public class DrawBGMediator : CommonMediator
{
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher dispatcher { get; set; }

    [Inject]
    public DrawBGView view { get; set; }

    [Inject]
    public IMathRNG rng { get; set; }

    [Inject]
    public IFreeSelectGameHistory selectHistory { get; set; }

    [Inject]
    public IRecoveryGameState recoveryState { get; set; }

    [Inject]
    public IFreeSelectRecovery selectRecovery { get; set; }

    [Inject]
    public IPlatFormService plat { get; set; }

    private Animator animator;

    private SpriteRenderer sr;

    /// <summary>
    /// Index 0 is the ingot prompt and index 1 is the coin prompt, both shown through the selectMsg
    /// renderer.
    /// </summary>
    private Sprite[] selectMsgs;

    private SpriteRenderer selectMsg;

    private SpriteRenderer freeSpinMsg;

    private TextMesh multiplierText;

    private TextMesh timesText;

    /// <summary>
    /// The view must carry at least two AudioSource components. Index 0 plays when the screen
    /// opens, and index 1 is reused for the selectMultiplier and selectTimes clips.
    /// </summary>
    private AudioSource[] audios;

    private AudioClip selectMultiplier;

    private AudioClip selectTimes;

    public override void OnRegister()
    {
        animator = view.GetComponent<Animator>();
        sr = view.GetComponent<SpriteRenderer>();
        var tex = objs.screenBundle.LoadAsset<Texture2D>("free-select");
        sr.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));

        selectMsg = view.transform.FindChild("selectMsg").GetComponent<SpriteRenderer>();
        selectMsgs = new Sprite[2];
        tex = objs.freeSelectBundle.LoadAsset<Texture2D>("select_ingot_msg");
        selectMsgs[0] = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        tex = null;
        tex = objs.freeSelectBundle.LoadAsset<Texture2D>("select_coin_msg");
        selectMsgs[1] = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        tex = null;
        selectMsg.sprite = selectMsgs[0];

        var freeSpin = view.transform.FindChild("FreeSpin");
        freeSpinMsg = freeSpin.GetComponent<SpriteRenderer>();
        tex = objs.freeSelectBundle.LoadAsset<Texture2D>("title");
        freeSpinMsg.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        multiplierText = freeSpin.FindChild("multiplier").GetComponent<TextMesh>();
        timesText = freeSpin.FindChild("times").GetComponent<TextMesh>();
        freeSpin = null;

        audios = view.GetComponents<AudioSource>();
        // Volume is taken from game.voiceLevel each time a source is played, not just once.
        audios[0].volume = game.voiceLevel;
        audios[0].Play();
        selectMultiplier = Resources.Load<AudioClip>("Music/freeselect/selectMultiplier");
        selectTimes = Resources.Load<AudioClip>("Music/freeselect/selectTimes");
        Listen(true);
        initData();
    }

    public override void OnRemove()
    {
        animator = null;
        sr = null;
        selectMsg.sprite = null;
        selectMsg = null;
        selectMsgs[0] = null;
        selectMsgs[1] = null;
        selectMsgs = null;
        freeSpinMsg.sprite = null;
        freeSpinMsg = null;
        multiplierText = null;
        timesText = null;
        // Each source is stopped and its clip cleared before the array is released, so no clip
        // keeps playing after the view is gone.
        for (byte i = 0; i < audios.Length; i++) {
            audios[i].Stop();
            audios[i].clip = null;
            audios[i] = null;
        }
        audios = null;
        selectMultiplier = null;
        selectTimes = null;
        Listen(false);
    }

    private void Listen(bool IsListen)
    {
        view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
        dispatcher.UpdateListener(IsListen, GamesEvent.CemaeraEvents.DRAW_CEMARA_MOVE_DONE, changeBG);
        dispatcher.UpdateListener(IsListen, GamesEvent.DrawEvents.DRAW_FLY_DONE, showSelectMsg);
        dispatcher.UpdateListener(IsListen, GamesEvent.DrawEvents.SHOW_INGOT_SELECTED, showCoinSelectMsg);
        dispatcher.UpdateListener(IsListen, GamesEvent.DrawEvents.SHOW_COIN_SELECTED, showResult);
        dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.LOCK, locked);
    }

    private void changeBG()
    {
        animator.SetTrigger("fly");
    }

    /// <summary>
    /// The ingot prompt appears only if the result title is not already shown. This keeps a
    /// restored result from being covered when DRAW_FLY_DONE arrives later.
    /// </summary>
    private void showSelectMsg()
    {
        if (!freeSpinMsg.enabled) {
            selectMsg.enabled = true;
        }
    }

    /// <summary>
    /// Switches the prompt to the coin message and plays the multiplier voice clip once the ingot
    /// reveal starts.
    /// </summary>
    private void showCoinSelectMsg()
    {
        selectMsg.sprite = selectMsgs[1];
        audios[1].clip = selectMultiplier;
        audios[1].volume = game.voiceLevel;
        audios[1].Play();
    }

    /// <summary>
    /// Hides the prompt and shows the result title. The multiplier is read from freeGameMultipliers
    /// at the chosen ingot index, and the spin count from freeSpinTimes at the chosen coin index.
    /// </summary>
    private void showResult()
    {
        selectMsg.enabled = false;
        freeSpinMsg.enabled = true;
        multiplierText.text = rng.freeGameMultipliers[rng.freeGameMultiplierSelect].ToString();
        timesText.text = rng.freeSpinTimes[rng.freeSpinTimeSelect].ToString();
        audios[1].clip = selectTimes;
        audios[1].volume = game.voiceLevel;
        audios[1].Play();
        // The format yields exactly 20 characters: 10 for the date, two spaces and 8 for the time.
        // ToCharArray(0, 20) takes all of them.
        selectHistory.time = System.DateTime.Now.ToString("yyyy/MM/dd  HH:mm:ss").ToCharArray(0, 20);
        selectHistory.times = rng.freeSpinTimes;
        selectHistory.multiplierIndex = rng.freeGameMultiplierSelect;
        selectHistory.timeIndex = rng.freeSpinTimeSelect;
        view.StartCoroutine(delayToFreeGameMathod());
        //保存选择历史
    }

    /// <summary>
    /// After three seconds it clears the recovery flag and asks for the free game, but only if the
    /// state is still FREE_SELECT. If the state changed during the wait, nothing is dispatched.
    /// </summary>
    private IEnumerator delayToFreeGameMathod()
    {
        yield return new WaitForSeconds(3);
        if (state.currentState == GamesEvent.GameStates.FREE_SELECT) {
            recoveryState.needRecovery = false;
            dispatcher.Dispatch(GamesEvent.GameEvents.CHANGE_FREE);
        }
    }

    /// <summary>
    /// Restores the screen to match recovery or history data. The background jumps straight to
    /// "ingotsFlyDone" instead of replaying the fly.
    /// </summary>
    private void initData()
    {
        if (recoveryState.needRecovery) {
            switch ((GamesEvent.FreeSelectEvents)selectRecovery.selectState) {
                case GamesEvent.FreeSelectEvents.INGOT_SELECTED:
                    animator.Play("ingotsFlyDone", -1);
                    selectMsg.sprite = selectMsgs[1];
                    selectMsg.enabled = true;
                    break;
                // Recovering after the coin pick shows the saved result and restarts the
                // three-second delay, so play still moves on to the free game.
                case GamesEvent.FreeSelectEvents.COIN_SELECTED:
                    animator.Play("ingotsFlyDone", -1);
                    freeSpinMsg.enabled = true;
                    multiplierText.text = selectRecovery.multipliers[selectRecovery.multiplierIndex].ToString();
                    timesText.text = selectRecovery.times[selectRecovery.timeIndex].ToString();
                    view.StartCoroutine(delayToFreeGameMathod());
                    break;
            }
        } else if (state.currentState == GamesEvent.GameStates.HISTORY) {
            animator.Play("ingotsFlyDone", -1);
            freeSpinMsg.enabled = true;
            multiplierText.text = selectHistory.multipliers[selectHistory.multiplierIndex].ToString();
            timesText.text = selectHistory.times[selectHistory.timeIndex].ToString();
        }
    }

    /// <summary>
    /// Freezes the background animation on LOCK.
    /// </summary>
    private void locked()
    {
        animator.speed = 0;
    }
}
