/*
 * Drives one symbol cell of a reel. During a spin, each icon change reads the strip at the reel's
 * shared index and steps that index backward, wrapping around. While the reel is stopping, each
 * symbol takes the next stop slot. After all reels stop, the icon is redrawn from the RNG result
 * plus the cell's offset. On a locked free-game reel, every symbol other than ID 1 is shown as ID
 * 0.
 */
using GameWebSocketServer;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

public class GemSymbolMediator : SymbolMediator
{
    protected Transform symbolIcon;//外層box

    public override void OnRegister()
    {
        //針對是regular內的symbol執行控制        
        reelNum = int.Parse(view.name.Substring(4, 1));
        //根據不同遊戲場景選擇不同的條帶
        if (state.currentScene == GamesEvent.GameScenes.BASE_GAME)
        {
            stripNum = strips.getBaseGameStripByReelNum(reelNum);
        }
        else
        {
            stripNum = strips.getFreeGameStripByReelNum(reelNum);
        }
        animator = view.GetComponent<Animator>();
        symbolIcon = view.transform.FindChild("UI").FindChild("symbolIcon");
        symbolAnimator = view.transform.FindChild("UI").FindChild("symbolIcon").GetComponent<Animator>();
        symbolTextMesh = view.transform.FindChild("UI").FindChild("IconNum").GetComponent<TextMesh>();
        //數字先清空不顯示
        symbolTextMesh.text = string.Empty;
        Listen(true);
        //標記這個symbol位置為true
        if (animator.GetInteger("symbolLocation") >= 0 && animator.GetInteger("symbolLocation") < strips.reelYCount)
        {
            objs.symbols[reelNum, animator.GetInteger("symbolLocation")] = true;
        }
    }


    public override void onChangeIcon(strange.extensions.dispatcher.eventdispatcher.api.IEvent evt)
    {
        //換symbol的圖
        currentSymbolID = stripNum[reelData.nowIconIndex[reelNum]];
        //如果是free game和该轮盘被锁定了，那么持續顯示WW圖示。不是W的話就顯示黑圖
        if (state.currentScene == GamesEvent.GameScenes.FREE_GAME && reelData.reelLocked[reelNum])
        {
            if (currentSymbolID != 1)
            {
                currentSymbolID = 0;
            }
        }
        symbolAnimator.Play("symbol_" + strips.strSymbolID[currentSymbolID], -1, 0.0f);

        #region 條帶索引往前移，越界時回到最後一個

        //條帶要從前一個讀起
        if (--reelData.nowIconIndex[reelNum] < 0)
        {
            reelData.nowIconIndex[reelNum] = stripNum.Length - 1;
        }
        #endregion

        //要停輪時，stopIndex為-2就播放停輪動畫，並設定symbol的停止位置
        if (animator.GetBool("wantStop"))
        {
            // The stop animations start at fixed offsets only when this symbol takes the -2 slot.
            if (reelData.stopIndex[reelNum] == -2)
            {
                if (animator.GetBool("slow"))
                {
                    animator.Play("SlowStopRollingBy-2", -1, 0.021f);
                }
                else
                {
                    animator.Play("stopRollingBy-2", -1, 0.052f);
                }
            }
            // The z depth follows the stop slot; slot 2 gives -0.02. The post-decrement then
            // passes the next lower slot to the next symbol that changes.
            symbolIcon.position = new Vector3(symbolIcon.transform.position.x, symbolIcon.transform.position.y, -0.01f * reelData.stopIndex[reelNum]);
            animator.SetInteger("stopTo", reelData.stopIndex[reelNum]--);//設定停止位置後stopIndex往下一個
        }
    }

    public override void onAllReelStopChangeIcon(strange.extensions.dispatcher.eventdispatcher.api.IEvent evt)
    {
        int zindex = int.Parse(evt.data.ToString());
        // The position wraps by one strip length at most. With a strip of 30, an RNG of 29 and a
        // zindex of 2 give 31, which becomes 1; an RNG of 0 and a zindex of -1 give -1, which
        // becomes 29.
        long lastPosition = rng.baseGameRNG[reelNum] + zindex;
        //數字索引補正
        if (lastPosition < 0)
        {
            lastPosition = stripNum.Length + lastPosition;
        }
        else if (lastPosition >= stripNum.Length)
        {
            lastPosition = lastPosition - stripNum.Length;
        }
        symbolIcon.position = new Vector3(symbolIcon.transform.position.x, symbolIcon.transform.position.y, -0.01f * zindex);
        currentSymbolID = stripNum[lastPosition];
        //如果是free game和该轮盘被锁定了，那么持續顯示WW圖示。不是W的話就顯示黑圖
        if (state.currentScene == GamesEvent.GameScenes.FREE_GAME && reelData.reelLocked[reelNum])
        {
            if (currentSymbolID != 1)
            {
                currentSymbolID = 0;
            }
        }
        symbolAnimator.PlayInFixedTime("symbol_" + strips.strSymbolID[currentSymbolID], -1, 0);//在指定的時間點要播放的動畫
    }

    //全盤wild的位置閃動，C2在非連線獎時改顯示WW
    protected override void goToFlickAllWild(IEvent eve)
    {
        // Cells with a negative location never flicker. A C2 symbol switches to WW only when the
        // first win line's WinType is not 1.
        if (animator.GetInteger("symbolLocation") >= 0 && rng.allWildPosition[reelNum, animator.GetInteger("symbolLocation")])
        {
            if (symbolAnimator.GetCurrentAnimatorStateInfo(0).IsName("symbol_C2") && rng.winLineDatas[0].WinType != 1)
            {
                symbolAnimator.PlayInFixedTime("symbol_WW", -1, 0);
            }
            symbolAnimator.SetBool("isPlaying", true);
            symbolAnimator.SetBool("cancelPlay", false);
            currentIsShowWild = true;
        }
    }
}
