/*
 * A line-box variant that reacts only to details whose WinType is 1 and takes its colour from
 * LineNo instead of SymbolID. When the object has an "amount" child, the box also shows the line's
 * win amount and plays 54FlickLineBox instead of FlickerLine. Outside the base game it also hides
 * on REEL_ADD_SYMBOL. Counting and hiding still go through the inherited onFlickOneTime, which
 * calls this class's displayLine.
 */
using GameWebSocketServer;
using static GamesEvent;
using static LineEvent;
using static ReelEvent;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;

public class LineGameLineBoxMediator : LineBoxMediator
{
    #region Attribute
    protected TextMesh amount;
    /// <summary>
    /// This is the default clip; registration replaces it when the amount child exists.
    /// </summary>
    protected string animationName = "FlickerLine";
    #endregion
    #region Basic Method

    public override void OnRegister()
    {
        var childAmount = view.transform.FindChild("amount");
        // The presence of an amount child decides both the text target and the animation clip.
        if (childAmount != null)
        {
            amount = childAmount.GetComponent<TextMesh>();
            animationName = "54FlickLineBox";
        }
        xIndex = int.Parse(view.name.Substring(4, 1));
        yIndex = int.Parse(view.name.Substring(5, 1));
        animation = view.gameObject.GetComponent<Animation>();
        sr = view.gameObject.GetComponent<SpriteRenderer>();
        Listen(true);
        objs.lineBoxs[xIndex, yIndex] = true;
    }

    public override void OnRemove()
    {
        amount = null;
        animationName = null;
        animation = null;
        sr = null;
        Listen(false);
        dispatcher.RemoveListener(GameEvents.TAKE_WIN, displayLine);
        dispatcher.RemoveListener(GameEvents.SPIN, displayLine);
        // REEL_ADD_SYMBOL is removed here as well, because Listen(false) removes it only in the
        // non-base branch.
        dispatcher.RemoveListener(ReelEvents.REEL_ADD_SYMBOL, displayLine);
    }

    //監聽，由命運之輪離開時需要強制停止
    protected override void Listen(bool IsListen)
    {
        view.dispatcher.UpdateListener(IsListen, LineEvents.FLICKER_ONCE, onFlickOneTime);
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
            dispatcher.UpdateListener(IsListen, ReelEvents.REEL_ADD_SYMBOL, displayLine);
            dispatcher.UpdateListener(IsListen, GameEvents.SPIN, displayLine);
        }
        // Both handlers are removed on unregister whatever the scene; REEL_ADD_SYMBOL is handled
        // in OnRemove.
        if (!IsListen)
        {
            dispatcher.UpdateListener(IsListen, GameEvents.TAKE_WIN, displayLine);
            dispatcher.UpdateListener(IsListen, GameEvents.SPIN, displayLine);
        }
        dispatcher.UpdateListener(IsListen, GameEvents.LOCK, locked);
    }
    #endregion
    #region Start~End方法

    //中一般獎及Bonus symbol以外的獎閃一次
    protected override void goToFlickOneTime(IEvent eve)
    {
        ServerResponseWinLineDetail detail = (ServerResponseWinLineDetail)eve.data;
        bool isInLine = false;
        // Details with any other WinType are ignored entirely, and the box keeps its current
        // state.
        if (detail.WinType == 1)
        {
            // The reset must come before the limit is set, because displayLine restores it to -1.
            displayLine();
            //閃動次數為1次
            flickTimeLimit = 1;
            flickTimes = 0;
            isFirstSymbol = false;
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
                sr.color = lData.getLineColorByLineNum(detail.LineNo);
                if (detail.firstWinSymbolIndex[0] == xIndex && detail.firstWinSymbolIndex[1] == yIndex)
                {
                    isFirstSymbol = true;//IsFirstSymbol在這設定
                    if (amount != null)
                    {
                        // Only the line's first winning cell shows the amount. The format adds
                        // group separators, so 12500 becomes "12,500" in a culture that uses
                        // commas, and 0 becomes "0".
                        amount.text = string.Format("{0:#,0}", detail.winLineAmount);
                    }
                }
                sr.enabled = true;
                animation[animationName].time = 0;
                animation.Play(animationName);
            }
        }
    }

    //中Bonus symbol閃三次
    protected override void goToFlickThreeTime(IEvent eve)
    {
        ServerResponseWinLineDetail detail = (ServerResponseWinLineDetail)eve.data;
        bool isInLine = false;
        if (detail.WinType == 1)
        {
            // Same flow as the one-time mode, with a limit of 3.
            displayLine();
            flickTimeLimit = 3;
            flickTimes = 0;
            isFirstSymbol = false;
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
                sr.color = lData.getLineColorByLineNum(detail.LineNo);
                if (detail.firstWinSymbolIndex[0] == xIndex && detail.firstWinSymbolIndex[1] == yIndex)
                {
                    isFirstSymbol = true;
                    if (amount != null)
                    {
                        amount.text = string.Format("{0:#,0}", detail.winLineAmount);
                    }
                }
                sr.enabled = true;
                animation[animationName].time = 0;
                animation.Play(animationName);
            }
        }
    }

    //中Bonus symbol和任意3個以上，就連續閃動
    protected override void goToFlickAllTheTime(IEvent eve)
    {
        ServerResponseWinLineDetail detail = (ServerResponseWinLineDetail)eve.data;
        bool isInLine = false;
        // Continuous mode also needs WinType 1 and never resets the limit or calls displayLine.
        if (detail.WinType == 1)
        {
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
                sr.color = lData.getLineColorByLineNum(detail.LineNo);
                //有數字欄位的LineBox，將贏分數字設進去
                if (amount != null)
                {
                    // Every matching cell shows the amount here, but a zero amount leaves the
                    // earlier text in place.
                    if (detail.winLineAmount > 0)
                    {
                        amount.text = string.Format("{0:#,0}", detail.winLineAmount);
                    }
                }
                sr.enabled = true;
                animation.Stop();//要立即重播，先停止目前的動畫
                animation[animationName].time = 0;
                animation.Play(animationName);
            }
        }
    }
    #endregion
    #region Stop方法

    //修改顯示數字後歸零
    protected override void displayLine()
    {
        isFirstSymbol = false;
        sr.enabled = false;
        animation.Stop(animationName);
        flickTimeLimit = -1;
        // The amount text is cleared so a hidden box keeps no old win.
        if (amount != null)
        {
            amount.text = string.Empty;
        }
    }
    #endregion
}
