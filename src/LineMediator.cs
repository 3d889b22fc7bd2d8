/*
 * Controls one payline's sprite, number label and win amount, reacting to events that every line
 * receives. Each instance reads its zero-based line index from its object's name, and reacts to
 * win-line events only when the event's LineNo equals that index. A flicker command shows the
 * winning line and starts the flicker clip. Each completed play comes back through the view as
 * FLICKER_ONCE and is counted against flickTimeLimit; at the limit, displayLine hides the line and
 * turns counting off. displayLine is the common reset used by spins, win collection and new
 * flicker commands.
 */
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

public class LineMediator : CommonMediator
{
    protected Animation animation;
    protected SpriteRenderer sr;
    /// <summary>
    /// Completed flicker plays since the last one- or three-time flicker command; onFlickOneTime
    /// compares it with flickTimeLimit.
    /// </summary>
    public uint flickTimes;
    /// <summary>
    /// Plays to count before the line hides; -1 means no counting is active, and it is the value
    /// displayLine restores.
    /// </summary>
    public int flickTimeLimit = -1;

    /// <summary>
    /// Zero-based; the number label shows lineIndex + 1, and win events match it against LineNo.
    /// </summary>
    protected int lineIndex;
    /// <summary>
    /// True only on the line whose LineNo matched the latest flicker command, so only that line
    /// reports FLICKER_THREE_TIME_DONE.
    /// </summary>
    protected bool isFirstSymbol;

    /// <summary>
    /// Sprites for this line, indexed by winning symbol count minus one; element 0 also serves as
    /// the plain line display.
    /// </summary>
    protected Sprite[] lines;
    protected TextMesh amount;
    protected TextMesh num;
    protected MeshRenderer numRenderer;

    [Inject]
    public new LineView view
    {
        get;
        set;
    }

    [Inject]
    public ILineData lData
    {
        get;
        set;
    }

    [Inject]
    public IMathRNG rng
    {
        get;
        set;
    }

    /// <summary>
    /// データを初期化して、リストナーメソッド登録
    /// </summary>
    public override void OnRegister()
    {
        amount = view.transform.FindChild("amount").GetComponent<TextMesh>();
        num = view.transform.FindChild("num").GetComponent<TextMesh>();
        numRenderer = view.transform.FindChild("num").GetComponent<MeshRenderer>();
        // Parses everything from the sixth character of the object name on as the index, so the
        // name must end in an integer there; for example, a suffix of 12 gives lineIndex 12 and
        // the label 13.
        lineIndex = int.Parse(view.name.Substring(5));
        num.text = (lineIndex + 1) + string.Empty;
        animation = view.gameObject.GetComponent<Animation>();
        sr = view.gameObject.GetComponent<SpriteRenderer>();
        // The chained assignment gives the number, the line sprite and the amount text the same
        // color.
        num.color = sr.color = amount.color = lData.getLineColorByLineNum(lineIndex);
        // Must follow the index parse, because the sprite folder is chosen by line number.
        initObjData();
        Listen(true);
    }

    public override void OnRemove()
    {
        animation = null;
        amount = null;
        num = null;
        sr = null;
        Listen(false);
        // Both scene-dependent subscriptions are removed regardless of the current scene.
        dispatcher.RemoveListener(GamesEvent.GameEvents.TAKE_WIN, displayLine);
        dispatcher.RemoveListener(GamesEvent.GameEvents.SPIN, displayLine);
    }

    /// <summary>
    /// リストナーメソッド登録と登録解除
    /// </summary>
    /// <param name="IsListen"></param>
    protected void Listen(bool IsListen)
    {
        view.dispatcher.UpdateListener(IsListen, LineEvent.LineEvents.FLICKER_ONCE, onFlickOneTime);
        view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
        dispatcher.UpdateListener(IsListen, LineEvent.LineEvents.SHOW_LINE, showLine);
        dispatcher.UpdateListener(IsListen, LineEvent.LineEvents.FLICKER_ALL_THE_TIME, goToFlickAllTheTime);
        dispatcher.UpdateListener(IsListen, LineEvent.LineEvents.FLICKER_ONE_TIME, goToFlickOneTime);
        dispatcher.UpdateListener(IsListen, LineEvent.LineEvents.FLICKER_THREE_TIME, goToFlickThreeTime);
        dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.CHECK_TAKE_WIN, displayLine);
        dispatcher.UpdateListener(IsListen, ReelEvent.ReelEvents.REEL_ADD_SYMBOL, displayLine);
        // Win-line clearing hooks TAKE_WIN in the base game and SPIN in other scenes.
        if (state.currentScene == GamesEvent.GameScenes.BASE_GAME)
        {
            dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.TAKE_WIN, displayLine);
        }
        else
        {
            dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.SPIN, displayLine);
        }
        // On unregister both are removed, so the one that was added goes even if the scene changed
        // after registration.
        if (!IsListen)
        {
            dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.TAKE_WIN, displayLine);
            dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.SPIN, displayLine);
        }
        dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.CHANGE_LINE, onShowLastLine);
        // SPIN hides the line-count preview; outside the base game, SPIN also reaches displayLine
        // through the subscription above.
        dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.SPIN, onHideLastLine);

        dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.LOCK, locked);
    }

    /// <summary>
    /// Line-count preview: every line up to the selected count is shown, but only the last one
    /// keeps its number visible; the lines above it hide.
    /// </summary>
    protected void onShowLastLine()
    {
        // Example: with game.line at 5, indexes 0 to 4 show the plain sprite, only index 4 shows
        // its number, and indexes 5 and up hide.
        if (lineIndex < game.line)
        {
            sr.sprite = lines[0];
            sr.enabled = true;
            if (lineIndex == game.line - 1)
            {
                numRenderer.enabled = true;
            }
            else
            {
                numRenderer.enabled = false;
            }
        }
        else
        {
            onHideLastLine();
        }
    }

    protected void onHideLastLine()
    {
        sr.enabled = false;
        numRenderer.enabled = false;
    }

    /// <summary>
    /// リストするメソッド：動画終わった
    /// </summary>
    /// LineEvent.LineEvents.FLICKER_ONCE
    protected virtual void onFlickOneTime()
    {
        // Ignored while the limit is -1, for example after displayLine has run.
        if (flickTimeLimit != -1)
        {
            flickTimes += 1;
            // With a limit of 3, the third completed play ends the flicker; displayLine then
            // restores the limit to -1, so later completions are ignored.
            if (flickTimes == flickTimeLimit)
            {
                if (isFirstSymbol)
                {
                    dispatcher.Dispatch(LineEvent.LineEvents.FLICKER_THREE_TIME_DONE, view.name);
                }
                displayLine();
            }
        }
    }

    /// <summary>
    /// リストするメソッド：点滅状態に入る（一回だけ）
    /// </summary>
    /// <param name="eve"></param>
    /// LineEvent.LineEvents.FLICKER_ONE_TIME
    protected virtual void goToFlickOneTime(IEvent eve)
    {
        // Every line clears first, so only the matching line ends up visible; non-matching lines
        // keep the new limit but stay hidden.
        displayLine();
        flickTimeLimit = 1;
        flickTimes = 0;
        var winLineInfo = (GameWebSocketServer.ServerResponseWinLineDetail)eve.data;
        if (lineIndex == winLineInfo.LineNo)
        {
            // The #,0 format groups thousands with no decimals, e.g. 12345 becomes 12,345.
            amount.text = string.Format("{0:#,0}", winLineInfo.winLineAmount);
            // The sprite depends on the symbol count, e.g. 3 symbols selects lines[2]; a count of
            // zero, or one beyond the loaded sprites, throws.
            sr.sprite = lines[winLineInfo.SymbolCount - 1];
            isFirstSymbol = true;
            sr.enabled = true;
            // Rewinding to time 0 makes a repeated command restart the flicker from the beginning.
            animation["54FlickerLine"].time = 0.0f;
            animation.Play("54FlickerLine");
        }
    }

    /// <summary>
    /// リストするメソッド：点滅状態に入る（3回）
    /// </summary>
    /// <param name="eve"></param>
    /// LineEvent.LineEvents.FLICKER_THREE_TIME
    protected virtual void goToFlickThreeTime(IEvent eve)
    {
        displayLine();
        // Three completed plays are counted before this line hides and reports completion.
        flickTimeLimit = 3;
        flickTimes = 0;
        isFirstSymbol = false;
        var winLineInfo = (GameWebSocketServer.ServerResponseWinLineDetail)eve.data;
        if (lineIndex == winLineInfo.LineNo)
        {
            amount.text = string.Format("{0:#,0}", winLineInfo.winLineAmount);
            sr.sprite = lines[winLineInfo.SymbolCount - 1];
            isFirstSymbol = true;
            sr.enabled = true;
            animation["54FlickerLine"].time = 0.0f;
            animation.Play("54FlickerLine");
        }
    }

    /// <summary>
    /// リストするメソッド：ライン表示
    /// </summary>
    /// <param name="eve"></param>
    /// LineEvent.LineEvents.SHOW_LINE
    protected virtual void showLine(IEvent eve)
    {
        var winLineInfo = (GameWebSocketServer.ServerResponseWinLineDetail)eve.data;
        if (lineIndex == winLineInfo.LineNo)
        {
            // Shows the plain line with no amount or animation, and leaves any flicker counter
            // untouched.
            sr.sprite = lines[0];
            sr.enabled = true;
        }
    }

    /// <summary>
    /// リストするメソッド：点滅状態に入る（ＦＲＥＥ）
    /// </summary>
    /// <param name="eve"></param>
    /// LineEvent.LineEvents.FLICKER_ALL_THE_TIME
    protected virtual void goToFlickAllTheTime(IEvent eve)
    {
        // Unlike the one- and three-time variants, this neither clears other lines nor sets a
        // limit, so flickTimeLimit stays as it was and the line stays shown until displayLine
        // runs.
        var winLineInfo = (GameWebSocketServer.ServerResponseWinLineDetail)eve.data;
        if (lineIndex == winLineInfo.LineNo)
        {
            amount.text = string.Format("{0:#,0}", winLineInfo.winLineAmount);

            sr.sprite = lines[winLineInfo.SymbolCount - 1];

            sr.enabled = true;
            animation["54FlickerLine"].time = 0.0f;
            animation.Play("54FlickerLine");
        }
    }

    /// <summary>
    /// 動画をストップする
    /// </summary>
    /// LineEvent.LineEvents.FLICKER_ONE_TIME,FLICKER_THREE_TIME,CHECK_TAKE_WIN
    protected void displayLine()
    {
        // Full reset: hides the sprite, number and amount, stops the flicker clip and turns
        // counting off; it runs on several events and at the start of each one- or three-time
        // flicker command.
        isFirstSymbol = false;
        sr.enabled = false;
        animation.Stop("54FlickerLine");
        flickTimeLimit = -1;
        amount.text = string.Empty;
        numRenderer.enabled = false;
    }

    protected void locked()
    {
        // Stops every animation on the line object, not only the flicker clip.
        animation.Stop();
    }

    /// <summary>
    /// ラインデータ初期化
    /// </summary>
	protected void initObjData()
    {
        // Loads all sprites in the folder named for this line number; the order of the returned
        // array decides which sprite each symbol count picks.
        lines = Resources.LoadAll<Sprite>("Sprites/Common/lines/" + lData.getLineFileNameByLineNum(lineIndex));
    }
}
