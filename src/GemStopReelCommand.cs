/*
 * Stops the reels after a spin, either one by one or on touch. Execute resets the per-reel flags
 * and marks each reel that shows symbol 1 in any visible row. When reels 1 and 2 both show it,
 * reel 3 stops slowly; in the free game this happens only while the awarded spin count is below
 * freegameTimesLimit. Unless a stop-all was already hit, the command listens for touches and runs
 * a coroutine that stops each reel from nowStopIndex up to 4 in order, skipping touched reels,
 * then removes its listeners.
 */
using static GamesEvent;
using strange.extensions.dispatcher.eventdispatcher.api;
using static ButtonEvent;
using System.Collections;
using UnityEngine;
using static ReelEvent;

public class GemStopReelCommand : StopReelCommand
{
    public override void Execute()
    {
        // All flag arrays are sized by the reel count and rebuilt for each spin, but only haveC1
        // is filled in this method.
        rng.haveC1 = new bool[strips.reelXCount];
        rng.haveS1 = new bool[strips.reelXCount];
        rng.haveWild = new bool[strips.reelXCount];
        stoped = new bool[strips.reelXCount];
        rng.allS1Position = new bool[strips.reelXCount, strips.reelYCount];
        for (byte i = 0; i < rng.haveC1.Length; ++i)
        {
            long stripIndex = 0;
            uint[] currentStrip;
            if (state.currentScene == GameScenes.BASE_GAME)
            {
                currentStrip = strips.getBaseGameStripByReelNum(i);
            }
            else
            {
                currentStrip = strips.getFreeGameStripByReelNum(i);
            }
            for (byte j = 0; j < strips.reelYCount; ++j)
            {
                // Rows past the strip end wrap. For example, with a strip of 20, a stop at 19 and
                // row 2, the index is 21 % 20 = 1.
                if (rng.baseGameRNG[i] + j >= currentStrip.Length)
                {
                    stripIndex = (rng.baseGameRNG[i] + j) % currentStrip.Length;
                }
                else
                {
                    // The second plus is unary, so this is the stop plus the row.
                    stripIndex = rng.baseGameRNG[i] + +j;
                }
                if (currentStrip[stripIndex] == 1)
                {
                    rng.haveC1[i] = true;
                }
            }
        }
        // After a stop-all, the command dispatches only GET_RNG_STOP_ALL_REEL; no touch handling
        // or stop sequence starts.
        if (rng.hitAllReelStop)
        {
            dispatcher.Dispatch(GameEvents.GET_RNG_STOP_ALL_REEL);
        }
        else
        {
            dispatcher.AddListener(ButtonEvents.ON_REEL_TOUCH, onReelTouch);
            dispatcher.AddListener(GameEvents.ON_ALL_REEL_IS_STOPED, allReelStoped);
            looping = true;
            MonoBehaviour root = contextView.GetComponent<GameBootstrap>();
            root.StartCoroutine(delayMathod());
        }
    }

    protected override void onReelTouch(IEvent evt)
    {
        // byte.Parse throws if the event data is not a number from 0 to 255.
        byte reelID = byte.Parse(evt.data.ToString());
        if (rng.hitAllReelStop)
        {
            return;
        }
        if (stoped[reelID])
        {
            return;
        }
        // Touches are ignored while the result is still awaited, as they are after a stop-all or
        // on a reel already stopped.
        if (rng.waitRNG)
        {
            return;
        }
        if (rng.haveC1[1] && rng.haveC1[2])
        {
            // A touch on reel 3 gets the same slow stop as the sequence when reels 1 and 2 show
            // symbol 1.
            if (reelID == 3 && (state.currentScene == GameScenes.BASE_GAME || (state.currentScene == GameScenes.FREE_GAME && rng.freeSpinTimes[rng.freeSpinTimeSelect] < game.freegameTimesLimit)))
            {
                dispatcher.Dispatch(ReelEvents.STOP_RELL_ONE_BY_ONE_AND_SLOW, reelID);
                stoped[reelID] = true;
                return;
            }
        }
        dispatcher.Dispatch(ReelEvents.TOUCH_STOP_ONE_RELL, reelID);
        stoped[reelID] = true;
        return;
    }

    protected IEnumerator delayMathod()
    {
        // A short delay comes before the first stop.
        yield return new WaitForSeconds(0.05f);
        waitTime = 0.5f;
        while (looping)
        {
            // The loop ends on a stop-all, once index 5 is reached, or when looping is cleared.
            // Listeners are removed and stoped is dropped before leaving.
            if (rng.hitAllReelStop || nowStopIndex >= 5 || !looping)
            {
                dispatcher.RemoveListener(ButtonEvents.ON_REEL_TOUCH, onReelTouch);
                dispatcher.RemoveListener(GameEvents.ON_ALL_REEL_IS_STOPED, allReelStoped);
                stoped = null;
                break;
            }
            // A reel already stopped by touch is skipped with no wait, so the next reel stops at
            // once.
            if (stoped[nowStopIndex])
            {
                nowStopIndex++;
            }
            else
            {
                if (nowStopIndex == 3 && rng.haveC1[1] && rng.haveC1[2] && (state.currentScene == GameScenes.BASE_GAME || (state.currentScene == GameScenes.FREE_GAME && rng.freeSpinTimes[rng.freeSpinTimeSelect] < game.freegameTimesLimit)))
                {
                    dispatcher.Dispatch(ReelEvents.STOP_RELL_ONE_BY_ONE_AND_SLOW, nowStopIndex);
                    // The slow stop holds the sequence for 3 s instead of the usual 0.5 s.
                    waitTime = 3f;
                }
                else
                {
                    dispatcher.Dispatch(ReelEvents.STOP_RELL_ONE_BY_ONE, nowStopIndex);
                    waitTime = 0.5f;
                }
                stoped[nowStopIndex] = true;
                nowStopIndex++;
                yield return new WaitForSeconds(waitTime);
            }
        }
        // If looping is cleared during a wait, the while test fails before the in-loop removal
        // runs, so the listeners are removed here.
        if (!looping)
        {
            dispatcher.RemoveListener(ButtonEvents.ON_REEL_TOUCH, onReelTouch);
            dispatcher.RemoveListener(GameEvents.ON_ALL_REEL_IS_STOPED, allReelStoped);
        }
        yield break;
    }
}
