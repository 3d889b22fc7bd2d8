/*
 * Runs the big-win display. On SHOW_BIG_WIN it enables the click collider, starts both coin
 * particle systems, tweens the shown amount from 0 to rng.sumWinAmount while growing its text, and
 * loops the scoring sound. A click sends a BigWinOff press, and hides the display once the state
 * is SHOW_WIN_DONE. CANCEL_SHOW_WIN and CHANGE_TO_GAMBLE jump to the end, with the end sound if
 * the win was still on. TAKE_WIN hides everything silently. haveTween tells each exit path whether
 * the two named tweens must be stopped.
 */
using System.Collections;
using static GamesEvent;
using UnityEngine;

public class BigwinMediator : CommonMediator
{
    [Inject]
    public BigwinView view { get; set; }

    [Inject]
    public IMathRNG rng { get; set; }

    [Inject]
    public IRollWinTime rollTime { get; set; }

    private TextMesh currentWin;
    private MeshRenderer currentWinRenderer;
    private SpriteRenderer title;
    private SpriteRenderer mask;
    private ParticleSystem partic;
    private ParticleSystem particRight;
    private AudioSource audio;
    private AudioClip scoring;
    private AudioClip scoringEnd;
    /// <summary>
    /// Assigned to the amount text whenever the display is cleared.
    /// </summary>
    private string noneText = string.Empty;
    /// <summary>
    /// Set by startPlay, cleared on tween completion or any stop, and guards the StopByName calls.
    /// </summary>
    private bool haveTween = false;
    protected BoxCollider2D collider;

	public override void OnRegister()
	{
        title = view.GetComponent<SpriteRenderer>();
        scoring = Resources.Load<AudioClip>("Music/basegame/top_award");
        scoringEnd = Resources.Load<AudioClip>("Music/basegame/top_award_end");
        audio = view.GetComponent<AudioSource>();
        mask = view.transform.FindChild("mask").GetComponent<SpriteRenderer>();
        currentWin = view.transform.FindChild("amount").GetComponent<TextMesh>();
        currentWinRenderer = view.transform.FindChild("amount").GetComponent<MeshRenderer>();
        partic = view.transform.FindChild("CoinParticleSystem").GetComponent<ParticleSystem>();
        particRight = view.transform.FindChild("CoinParticleSystem_right").GetComponent<ParticleSystem>();

        collider = view.GetComponent<BoxCollider2D>();
        // The collider stays off until a big win is shown, so clicks on the hidden panel dispatch
        // nothing.
        collider.enabled = false;

        initData();

        Listen(true);
	}

    public override void OnRemove()
    {
        if (haveTween) {
            haveTween = false;
            iTween.StopByName("runBigWinSizeItween");
            iTween.StopByName("runBigWinItween");
        }
        title = null;
        scoring = scoringEnd = null;
        audio = null;
        mask = null;
        currentWin = null;
        currentWinRenderer = null;
        collider = null;
        partic.Stop();
        partic.Clear();
        partic = null;
        particRight.Stop();
        particRight.Clear();
        particRight = null;
        Listen(false);
    }

    private void Listen(bool IsListen) {
        view.dispatcher.UpdateListener(IsListen, GameEvents.ON_DESTROY,OnRemove);
        dispatcher.UpdateListener(IsListen, GameEvents.SHOW_BIG_WIN, startPlay);
        dispatcher.UpdateListener(IsListen, GameEvents.CANCEL_SHOW_WIN, jumpToEnd);
        dispatcher.UpdateListener(IsListen, GameEvents.TAKE_WIN, hideBigWin);
        dispatcher.UpdateListener(IsListen, GameEvents.CHANGE_TO_GAMBLE, jumpToEnd);
        dispatcher.UpdateListener(IsListen, ButtonEvent.ButtonEvents.CHANG_VOICE, voiceChange);
        view.dispatcher.UpdateListener(IsListen, ButtonEvent.ButtonEvents.SPIN_BUTTON_ON_CLICK, onClick);
    }

    private void onClick() {
        dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.BigWinOff, IOButtonEvent.ButtonStatus.PRESSED);
        if (state.currentState == GameStates.SHOW_WIN_DONE) {
            hideBigWin();
        }
    }

    private void startPlay()
    {
        collider.enabled = true;
        // The amount stays hidden until the size tween's first update, after its 1-second delay,
        // when title, mask and number appear together.
        currentWinRenderer.enabled  = false;

        partic.Play();
        partic.enableEmission = true;
        particRight.Play();
        particRight.enableEmission = true;
        Hashtable ht = new Hashtable();
        ht.Add("from", 0);
        ht.Add("to", rng.sumWinAmount);
        // iTween calls the callbacks by name on view.gameObject, so these strings must match the
        // method names below.
        ht.Add("time", rollTime.getRollingTimeByWinAmount(rng.sumWinAmount));
        ht.Add("onupdate", "tweenOnUpdateCallBack");
        ht.Add("easetype", iTween.EaseType.linear);
        ht.Add("name", "runBigWinItween");
        ht.Add("oncomplete", "tweenOnCompleteCallBack");
        iTween.ValueTo(view.gameObject, ht);

        Hashtable ht2 = new Hashtable();
        // The size tween starts 1 s late and runs 1 s shorter, so both tweens end together. For
        // example, a 5 s roll ramps the size from 0.3 to 0.4 over seconds 1 to 5.
        ht2.Add("delay", 1);
        ht2.Add("from", 0.300);
        ht2.Add("to", 0.400);
        ht2.Add("time", rollTime.getRollingTimeByWinAmount(rng.sumWinAmount) - 1);
        ht2.Add("onupdate", "tweenOnUpdateSizeCallBack");
        ht2.Add("easetype", iTween.EaseType.linear);
        ht2.Add("name", "runBigWinSizeItween");
        iTween.ValueTo(view.gameObject, ht2);

        audio.clip = scoring;
        audio.loop = true;
        audio.volume = game.voiceLevel;
        audio.Play();
        haveTween = true;
    }

    private void jumpToEnd()
    {
        collider.enabled = false;

        currentWin.text = noneText;
        currentWinRenderer.enabled = false;
        if (haveTween)
        {
            haveTween = false;
            iTween.StopByName("runBigWinSizeItween");
            iTween.StopByName("runBigWinItween");        
        }
        title.enabled = mask.enabled = false;
        partic.Stop();
        partic.enableEmission = false;
        particRight.Stop();
        particRight.enableEmission = false;
        // The end sound plays only while bigwinState is BIG_WIN_ON. The state is then set off, so
        // a repeat call, or a cancel after the tween finished, stays silent.
        if (state.bigwinState == BigwinStates.BIG_WIN_ON)
        {
            // Stopping first cuts the looping scoring clip. With loop off, the end clip plays
            // once.
            audio.Stop();
            audio.clip = scoringEnd;
            audio.loop = false;
            audio.volume = game.voiceLevel;
            audio.Play();
            state.bigwinState = BigwinStates.BIG_WIN_OFF;
        }
    }

    /// <summary>
    /// Same cleanup as jumpToEnd, but no end sound, and bigwinState is left unchanged.
    /// </summary>
    private void hideBigWin() {
        currentWin.text = noneText;

        collider.enabled = false;

        currentWinRenderer.enabled = false;
        if (haveTween)
        {
            haveTween = false;
            iTween.StopByName("runBigWinSizeItween");
            iTween.StopByName("runBigWinItween");
        }
        title.enabled = mask.enabled = false;
        partic.Stop();
        partic.enableEmission = false;
        particRight.Stop();
        particRight.enableEmission = false;
        audio.Stop();
    }

    private void tweenOnUpdateCallBack(float x)
    {
        // "{0:#,0}" rounds to a whole number with group separators; for example, 12345.6 shows as
        // "12,346" in a comma-grouping culture.
        currentWin.text = string.Format("{0:#,0}", x);
    }

    private void tweenOnCompleteCallBack()
    {
        // Runs when the amount tween ends; the size tween ends at the same time, so both are done.
        haveTween = false;
        state.bigwinState = BigwinStates.BIG_WIN_OFF;
    }

    private void tweenOnUpdateSizeCallBack(float x)
    {
        // Runs on every size step, so these are first switched on after the delay.
        currentWinRenderer.enabled = true;
        title.enabled = mask.enabled = true;
        currentWin.characterSize = x;
    }

    protected void voiceChange()
    {
        // Lets a volume change take effect while the scoring loop is playing.
        audio.volume = game.voiceLevel;
    }

    private void initData()
    {

    }

}
