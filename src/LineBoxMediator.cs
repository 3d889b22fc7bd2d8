/*
 * Controls one line-box highlight whose grid cell comes from its object name. Win events carry a
 * ServerResponseWinLineDetail. If this cell appears in detail.Position, the box takes the colour
 * from SymbolID, shows, and plays FlickerLine. The one-time and three-time modes set
 * flickTimeLimit, and the view's FLICKER_ONCE after each animation pass counts toward that limit.
 * At the limit the box hides, and it first dispatches FLICKER_THREE_TIME_DONE if it is the line's
 * first winning cell. displayLine hides and resets the box on CHECK_TAKE_WIN, and on TAKE_WIN in
 * the base game or SPIN otherwise.
 */
using GameWebSocketServer;
using static GamesEvent;
using static LineEvent;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;

public class LineBoxMediator : CommonMediator
{
    //LineBox本身的animation
    protected Animation animation;
    //控制LineBox本身顯示與否
    protected SpriteRenderer sr;
    //閃燈次數
    public uint flickTimes;
    //標示是第幾行及第幾輪
    protected int xIndex;
    /// <summary>
    /// xIndex comes from the character at index 4 of the name and yIndex from the one at index 5,
    /// each one digit.
    /// </summary>
    protected int yIndex;
    //狂歡獎的Bonus symbol是第一個symbol
    protected bool isFirstSymbol;
    //閃動次數上限，-1為不計數
    public int flickTimeLimit = -1;
    //玩家SlotLine本身的LineBoxView
    [Inject]
    public LineBoxView view { get; set; }
    //各行顏色對應
    [Inject]
    public ILineData lData { get; set; }
    //各個符號出現的機率
    [Inject]
    public IMathRNG rng { get; set; }

    //替反射賦予對象
    public override void OnRegister()
    {
        xIndex = int.Parse(view.name.Substring(4, 1));
        yIndex = int.Parse(view.name.Substring(5, 1));
        animation = view.gameObject.GetComponent<Animation>();
        sr = view.gameObject.GetComponent<SpriteRenderer>();
        Listen(true);
        // Flags this grid cell as having a registered line box.
        objs.lineBoxs[xIndex, yIndex] = true;
    }

    //註銷方法
    public override void OnRemove()
    {
        animation = null;
        sr = null;
        Listen(false);
        dispatcher.RemoveListener(GameEvents.TAKE_WIN, displayLine);
        dispatcher.RemoveListener(GameEvents.SPIN, displayLine);
    }

    //監聽，由命運之輪離開時需要強制停止
    protected virtual void Listen(bool IsListen)
    {
        view.dispatcher.UpdateListener(IsListen, LineEvents.FLICKER_ONCE, onFlickOneTime);
        // The view dispatches ON_DESTROY from its own OnDestroy, so destroying the object
        // unregisters this mediator.
        view.dispatcher.UpdateListener(IsListen, GameEvents.ON_DESTROY, OnRemove);
        dispatcher.UpdateListener(IsListen, LineEvents.FLICKER_ALL_THE_TIME, goToFlickAllTheTime);
        dispatcher.UpdateListener(IsListen, LineEvents.FLICKER_ONE_TIME, goToFlickOneTime);
        dispatcher.UpdateListener(IsListen, LineEvents.FLICKER_THREE_TIME, goToFlickThreeTime);
        dispatcher.UpdateListener(IsListen, GameEvents.CHECK_TAKE_WIN, displayLine);
        if (state.currentScene == GameScenes.BASE_GAME)
        {
            dispatcher.UpdateListener(IsListen, GameEvents.TAKE_WIN, displayLine);
        }
        else
        {
            dispatcher.UpdateListener(IsListen, GameEvents.SPIN, displayLine);
        }
        // On unregister, TAKE_WIN and SPIN are both removed, because the scene may have changed
        // since registration and the branch above removes only one of them.
        if (!IsListen)
        {
            dispatcher.UpdateListener(IsListen, GameEvents.TAKE_WIN, displayLine);
            dispatcher.UpdateListener(IsListen, GameEvents.SPIN, displayLine);
        }
        dispatcher.UpdateListener(IsListen, GameEvents.LOCK, locked);
    }

    #region Start~End方法
    //LineBox閃動次數計數器，關閉LineBox本身的動畫功能
    protected void onFlickOneTime()
    {
        // A limit of -1 means the box loops without counting, so animation passes never hide it.
        if (flickTimeLimit != -1)
        {
            flickTimes++;
            // For example, in three-time mode the third pass reaches the limit and hides the box.
            if (flickTimes == flickTimeLimit)
            {
                //假如是第一個symbol，通知閃動已完成
                if (isFirstSymbol)
                {
                    // The box dispatches with its name before displayLine clears isFirstSymbol.
                    dispatcher.Dispatch(LineEvents.FLICKER_THREE_TIME_DONE, view.name);
                }
                displayLine();
            }
        }
    }

    //中一般獎及Bonus symbol以外的獎閃一次
    protected virtual void goToFlickOneTime(IEvent eve)
    {
        // displayLine sets the limit to -1, so it must run before the new limit is set.
        displayLine();
        //閃動次數為1次
        flickTimeLimit = 1;
        flickTimes = 0;
        isFirstSymbol = false;
        ServerResponseWinLineDetail detail = (ServerResponseWinLineDetail)eve.data;
        bool isInLine = false;
        // Each Position entry is an [x, y] pair, and the scan stops at the first match.
        for (byte i = 0; i < detail.Position.Count; i++)
        {
            if (detail.Position[i][0] == xIndex && detail.Position[i][1] == yIndex)
            {
                isInLine = true;
                break;
            }
        }
        if (isInLine)
        {
            sr.color = lData.getLineColorByLineNum(detail.SymbolID);
            if (detail.firstWinSymbolIndex[0] == xIndex && detail.firstWinSymbolIndex[1] == yIndex)
            {
                isFirstSymbol = true;//IsFirstSymbol在這設定
            }
            sr.enabled = true;
            // Rewinding restarts the flicker from the start even if it is already playing.
            animation["FlickerLine"].time = 0;
            animation.Play("FlickerLine");
        }
    }

    //中Bonus symbol閃三次
    protected virtual void goToFlickThreeTime(IEvent eve)
    {
        displayLine();
        flickTimeLimit = 3;
        flickTimes = 0;
        isFirstSymbol = false;
        ServerResponseWinLineDetail detail = (ServerResponseWinLineDetail)eve.data;
        bool isInLine = false;
        for (byte i = 0; i < detail.Position.Count; i++)
        {
            if (detail.Position[i][0] == xIndex && detail.Position[i][1] == yIndex)
            {
                isInLine = true;
                break;
            }
        }
        if (isInLine)
        {
            sr.color = lData.getLineColorByLineNum(detail.SymbolID);
            if (detail.firstWinSymbolIndex[0] == xIndex && detail.firstWinSymbolIndex[1] == yIndex)
            {
                isFirstSymbol = true;
            }
            sr.enabled = true;
            animation["FlickerLine"].time = 0;
            animation.Play("FlickerLine");
        }
    }

    //中Bonus symbol和任意3個以上，就連續閃動
    protected virtual void goToFlickAllTheTime(IEvent eve)
    {
        // This mode does not call displayLine or touch the limit, so counting left from an earlier
        // mode still applies.
        ServerResponseWinLineDetail detail = (ServerResponseWinLineDetail)eve.data;
        bool isInLine = false;
        for (byte i = 0; i < detail.Position.Count; i++)
        {
            if (detail.Position[i][0] == xIndex && detail.Position[i][1] == yIndex)
            {
                isInLine = true;
                break;
            }
        }
        if (isInLine)
        {
            sr.color = lData.getLineColorByLineNum(detail.SymbolID);
            sr.enabled = true;
            animation["FlickerLine"].time = 0;
            animation.Play("FlickerLine");
        }
    }
    #endregion

    #region Stop方法
    /// <summary>
    /// Hides the box and clears every flicker state, which leaves it ready for the next win event.
    /// </summary>
    protected virtual void displayLine()
    {
        isFirstSymbol = false;
        sr.enabled = false;
        animation.Stop("FlickerLine");
        flickTimeLimit = -1;
    }

    protected void locked()
    {
        // Stops every animation but leaves the sprite's visibility as it is.
        animation.Stop();
    }
    #endregion
}
