/*
 * Sets up one reel when registered: its symbol slots, its stop and hit sounds, and its strip. The
 * free-game or base-game strip is chosen by the current scene. When a stop event names this reel,
 * it plays the stop sound. For reels 1 to 3 it also plays a hit sound when C1 was found on this
 * reel and on each earlier reel from 1 on.
 */
using GameWebSocketServer;
using static GamesEvent;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

public class GemReel54Mediator : Reel54Mediator
{
    public override void OnRegister()
    {
        //視圖上的視素由於會另外再生兩個，故多了兩個modal
        symbols = new GameObject[strips.reelYCount + 2];
        //個別的音效
        stopAudio = Resources.Load<AudioClip>("Music/basegame/SpinStop" + view.reelNum.ToString());
        // Only reels 1 to 3 get a hit clip, shifted down by one; for example, reel 2 loads
        // hitReel1.
        if (view.reelNum > 0 && view.reelNum < 4)
        {
            hitAudio = Resources.Load<AudioClip>("Music/basegame/hitReel" + (view.reelNum - 1));
        }
        audios = view.GetComponents<AudioSource>();        
        Listen(true);        
        //free game和base game使用不同的條帶
        if (state.currentScene == GameScenes.FREE_GAME)
        {
            stripNum = strips.getFreeGameStripByReelNum(view.reelNum);
        }
        else
        {
            stripNum = strips.getBaseGameStripByReelNum(view.reelNum);
        } 
        // The shared strip index starts at the last entry, because symbols read it and then step
        // it backward.
        reelData.nowIconIndex[view.reelNum] = stripNum.Length - 1;
        //生符號
        initSymbols();
        //3q亂數值
        rngPlus = strips.reelYCount;
        //停止時的callback
        callStoped = new bool[strips.reelYCount + 2];
        //注入一系列物件
        initObjData();
        objs.reel = true;
    }

    //播放停輪聲音
    protected override void playStopAudio(IEvent evt)
    {
        if ((int)evt.data == view.reelNum)
        {
            audios[0].clip = stopAudio;
            audios[0].loop = false;
            audios[0].volume = game.voiceLevel;
            audios[0].Play();
            // Reel 0 is never checked, and for reels 0 and 1 the earlier-reel test counts as
            // passed. For example, reel 3 needs haveC1[1] and haveC1[2]; a miss on either one ends
            // the loop with false.
            bool haveC1 = false;
            if (view.reelNum > 1)
            {
                for (byte i = 1; i < view.reelNum; i++)
                {
                    if (rng.haveC1[i] == true)
                    {
                        haveC1 = true;
                    }
                    else
                    {
                        haveC1 = false;
                        break;
                    }
                }
            }
            else
            {
                haveC1 = true;
            }
            // This reel must have C1 as well.
            if (view.reelNum > 0 && view.reelNum < 4 && haveC1 && rng.haveC1[view.reelNum])
            {
                //若輪盤上有c1(turns)且是base game 或已結算的free game，可停輪就播放停輪聲。
                if (state.currentScene == GameScenes.BASE_GAME ||
                    (state.currentScene == GameScenes.FREE_GAME && rng.freeSpinTimes[rng.freeSpinTimeSelect] < game.freegameTimesLimit))
                {
                    audios[1].clip = hitAudio;
                    audios[1].volume = game.voiceLevel;
                    audios[1].Play();
                }
            }
        }
    }
}
