/*
 * Stops the spinning reels at the stops held in rng.baseGameRNG. It first scans each reel's
 * visible window on the base or free strip. From that scan it records per-reel flags for symbol
 * codes 1, 3 and 0, plus a grid of cells holding code 3 or 0. Then it either stops all reels with
 * one event, or runs a coroutine on the bootstrap that stops reels left to right while player
 * touches may stop any reel early. The coroutine and the touch handler share the stoped array, so
 * each reel is sent a stop only once. Reel 2 stops slowly, with a 3 second pause, when reels 0 and
 * 1 both hold code 1, except in free games at or past the spin limit.
 */
using UnityEngine;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using System.Collections;

public class StopReelCommand : EventCommand
{
    [Inject(ContextKeys.CONTEXT_VIEW)]
    public GameObject contextView { get; set; }

    [Inject]
    public IMathStrips strips { get; set; }

    [Inject]
    public IMathRNG rng { get; set; }

    [Inject]
    public IGameState state { get; set; }

    [Inject]
    public IGameData game { get; set; }

    /// <summary>
    /// Holds one flag per reel, set once a stop has been sent, whether by the coroutine or by a
    /// touch.
    /// </summary>
    protected bool[] stoped;
    /// <summary>
    /// The next reel for the automatic sequence. It starts at the field default of 0 and only
    /// grows.
    /// </summary>
    protected byte nowStopIndex;

    /// <summary>
    /// Cleared by allReelStoped to end the coroutine loop.
    /// </summary>
    protected bool looping;

    /// <summary>
    /// The pause after each automatic stop: 0.5 seconds, or 3 after a slow stop.
    /// </summary>
    protected float waitTime = 0.5f;

    public override void Execute()
    {
        // All flags are rebuilt for every spin, sized by reel count, and start false.
        rng.haveC1 = new bool[strips.reelXCount];
        rng.haveS1 = new bool[strips.reelXCount];
        rng.haveWild = new bool[strips.reelXCount];
        stoped = new bool[strips.reelXCount];
        rng.allS1Position = new bool[strips.reelXCount, strips.reelYCount];

        for (byte i = 0; i < rng.haveC1.Length; i++)
        {
            if (state.currentScene == GamesEvent.GameScenes.BASE_GAME)
            {
                uint[] strip = strips.getBaseGameStripByReelNum(i);
                for (byte j = 0; j < strips.reelYCount; j++)
                {
                    // When the window runs past the strip's end, the index wraps. For example,
                    // with a strip of 30 and stop 28, row 2 reads strip[0]. Both branches apply
                    // the same symbol rules.
                    if (rng.baseGameRNG[i] + j >= strip.Length)
                    {
                        if (strip[(rng.baseGameRNG[i] + j) % strip.Length] == 1)
                        {
                            rng.haveC1[i] = true;
                        }
                        else if (strip[(rng.baseGameRNG[i] + j) % strip.Length] == 3)
                        {
                            // Codes 3 and 0 count on every row of reels up to lineIndex, but only
                            // on the middle row (j == 1) of later reels. For example, lineIndex 2
                            // counts all rows of reels 0 to 2, and only row 1 of reels 3 onwards.
                            if (i <= game.lineIndex)
                            {
                                rng.haveS1[i] = true;
                                rng.allS1Position[i, j] = true;
                            }
                            else if (j == 1)
                            {
                                rng.haveS1[i] = true;
                                rng.allS1Position[i, j] = true;
                            }
                        }
                        else if (strip[(rng.baseGameRNG[i] + j) % strip.Length] == 0)
                        {
                            if (i <= game.lineIndex)
                            {
                                rng.haveWild[i] = true;
                                rng.allS1Position[i, j] = true;
                            }
                            else if (j == 1)
                            {
                                rng.haveWild[i] = true;
                                rng.allS1Position[i, j] = true;
                            }
                        }
                    }
                    else
                    {
                        if (strip[rng.baseGameRNG[i] + j] == 1)
                        {
                            rng.haveC1[i] = true;
                        }
                        else if (strip[rng.baseGameRNG[i] + j] == 3)
                        {
                            if (i <= game.lineIndex)
                            {
                                rng.haveS1[i] = true;
                                rng.allS1Position[i, j] = true;
                            }
                            else if (j == 1)
                            {
                                rng.haveS1[i] = true;
                                rng.allS1Position[i, j] = true;
                            }

                        }
                        else if (strip[rng.baseGameRNG[i] + j] == 0)
                        {
                            if (i <= game.lineIndex)
                            {
                                rng.haveWild[i] = true;
                                rng.allS1Position[i, j] = true;
                            }
                            else if (j == 1)
                            {
                                rng.haveWild[i] = true;
                                rng.allS1Position[i, j] = true;
                            }
                        }
                    }
                }
            }
            else
            {
                // Free games read the free strips with the same rules, still using the stops from
                // rng.baseGameRNG.
                uint[] strip = strips.getFreeGameStripByReelNum(i);
                for (byte j = 0; j < strips.reelYCount; j++)
                {
                    if (rng.baseGameRNG[i] + j >= strip.Length)
                    {
                        if (strip[(rng.baseGameRNG[i] + j) % strip.Length] == 1)
                        {
                            rng.haveC1[i] = true;
                        }
                        else if (strip[(rng.baseGameRNG[i] + j) % strip.Length] == 3)
                        {
                            if (i <= game.lineIndex)
                            {
                                rng.haveS1[i] = true;
                                rng.allS1Position[i, j] = true;
                            }
                            else if (j == 1)
                            {
                                rng.haveS1[i] = true;
                                rng.allS1Position[i, j] = true;
                            }
                        }
                        else if (strip[(rng.baseGameRNG[i] + j) % strip.Length] == 0)
                        {
                            if (i <= game.lineIndex)
                            {
                                rng.haveWild[i] = true;
                                rng.allS1Position[i, j] = true;
                            }
                            else if (j == 1)
                            {
                                rng.haveWild[i] = true;
                                rng.allS1Position[i, j] = true;
                            }
                        }
                    }
                    else
                    {
                        if (strip[rng.baseGameRNG[i] + j] == 1)
                        {
                            rng.haveC1[i] = true;
                        }
                        else if (strip[rng.baseGameRNG[i] + j] == 3)
                        {
                            if (i <= game.lineIndex)
                            {
                                rng.haveS1[i] = true;
                                rng.allS1Position[i, j] = true;
                            }
                            else if (j == 1)
                            {
                                rng.haveS1[i] = true;
                                rng.allS1Position[i, j] = true;
                            }

                        }
                        else if (strip[rng.baseGameRNG[i] + j] == 0)
                        {
                            if (i <= game.lineIndex)
                            {
                                rng.haveWild[i] = true;
                                rng.allS1Position[i, j] = true;
                            }
                            else if (j == 1)
                            {
                                rng.haveWild[i] = true;
                                rng.allS1Position[i, j] = true;
                            }
                        }
                    }
                }
            }
        }




        // When all reels are to stop together, a single event stops them and no listener or
        // coroutine is set up.
        if (rng.hitAllReelStop)
        {
            dispatcher.Dispatch(GamesEvent.GameEvents.GET_RNG_STOP_ALL_REEL);
        }
        else
        {
            dispatcher.AddListener(ButtonEvent.ButtonEvents.ON_REEL_TOUCH, onReelTouch);
            dispatcher.AddListener(GamesEvent.GameEvents.ON_ALL_REEL_IS_STOPED, allReelStoped);

            looping = true;
            MonoBehaviour mono = contextView.GetComponent<GameBootstrap>();
            mono.StartCoroutine(delayMathod());
        }

    }

    /// <summary>
    /// Ends the loop. The coroutine removes its listeners once it leaves.
    /// </summary>
    protected virtual void allReelStoped()
    {
        looping = false;
    }

    protected virtual void onReelTouch(IEvent evt)
    {
        // The event data is the reel index as text. It must parse to a byte within the reel count.
        byte reelIndex = byte.Parse(evt.data.ToString());
        // Touches are ignored when all reels are stopping, when this reel is already stopped, or
        // while rng.waitRNG is set.
        if (rng.hitAllReelStop)
        {
            return;
        }
        if (stoped[reelIndex])
        {
            return;
        }
        if (rng.waitRNG)
        {
            return;
        }


        // A touch on reel 2 after two code-1 reels gets the slow stop, under the same scene rule
        // as the automatic sequence.
        if (rng.haveC1[0] && rng.haveC1[1] && reelIndex == 2)
        {
            if (state.currentScene == GamesEvent.GameScenes.BASE_GAME)
            {
                dispatcher.Dispatch(ReelEvent.ReelEvents.STOP_RELL_ONE_BY_ONE_AND_SLOW, reelIndex);
            }
            else if (state.currentScene == GamesEvent.GameScenes.FREE_GAME && rng.freeSpinTimes[rng.freeSpinTimeSelect] < game.freegameTimesLimit)
            {
                dispatcher.Dispatch(ReelEvent.ReelEvents.STOP_RELL_ONE_BY_ONE_AND_SLOW, reelIndex);
            }
            else
            {
                dispatcher.Dispatch(ReelEvent.ReelEvents.TOUCH_STOP_ONE_RELL, reelIndex);
            }
        }
        else
        {
            dispatcher.Dispatch(ReelEvent.ReelEvents.TOUCH_STOP_ONE_RELL, reelIndex); 
        }
        // Marking the reel here makes the coroutine skip it without sending a second stop.
        stoped[reelIndex] = true;
    }

    protected IEnumerator delayMathod()
    {

        // Waits 0.05 seconds before the first automatic stop.
        yield return new WaitForSeconds(0.05f);
        dispatcher.AddListener(ButtonEvent.ButtonEvents.ON_REEL_TOUCH, onReelTouch);
        dispatcher.AddListener(GamesEvent.GameEvents.ON_ALL_REEL_IS_STOPED, allReelStoped);

        waitTime = 0.5f;
        while (looping)
        {

            // The sequence is bounded at five reels (index 5) regardless of reelXCount. On this
            // exit the listeners are removed and stoped is set to null.
            if (rng.hitAllReelStop || nowStopIndex >= 5 || !looping)
            {
                dispatcher.RemoveListener(ButtonEvent.ButtonEvents.ON_REEL_TOUCH, onReelTouch);
                dispatcher.RemoveListener(GamesEvent.GameEvents.ON_ALL_REEL_IS_STOPED, allReelStoped);
                stoped = null;
                break;
            }
            else
            {
                // A reel already stopped by a touch is skipped at once, with no pause.
                if (stoped[nowStopIndex])
                {
                    nowStopIndex++;
                }
                else
                {
                    // In free games the slow stop needs the chosen spin count below
                    // game.freegameTimesLimit. For example, a count of 10 against a limit of 15
                    // stops slowly.
                    if (rng.haveC1[0] && rng.haveC1[1] && nowStopIndex == 2)
                    {
                        if (state.currentScene == GamesEvent.GameScenes.BASE_GAME)
                        {
                            dispatcher.Dispatch(ReelEvent.ReelEvents.STOP_RELL_ONE_BY_ONE_AND_SLOW, nowStopIndex);
                            waitTime = 3f;
                        }
                        else if (state.currentScene == GamesEvent.GameScenes.FREE_GAME && rng.freeSpinTimes[rng.freeSpinTimeSelect] < game.freegameTimesLimit)
                        {
                            dispatcher.Dispatch(ReelEvent.ReelEvents.STOP_RELL_ONE_BY_ONE_AND_SLOW, nowStopIndex);
                            waitTime = 3f;
                        }
                        else
                        {
                            dispatcher.Dispatch(ReelEvent.ReelEvents.STOP_RELL_ONE_BY_ONE, nowStopIndex);
                            waitTime = 0.5f;
                        }

                    }
                    else
                    {
                        dispatcher.Dispatch(ReelEvent.ReelEvents.STOP_RELL_ONE_BY_ONE, nowStopIndex);
                        waitTime = 0.5f;
                    }

                    stoped[nowStopIndex] = true;
                    nowStopIndex++;

                    // The pause follows the stop, so after a slow stop the next reel waits 3
                    // seconds.
                    yield return new WaitForSeconds(waitTime);
                }
            }
        }

        // If looping was cleared during a pause, the while condition exits without the removal
        // above, so the listeners are removed here.
        if (!looping)
        {
            dispatcher.RemoveListener(ButtonEvent.ButtonEvents.ON_REEL_TOUCH, onReelTouch);
            dispatcher.RemoveListener(GamesEvent.GameEvents.ON_ALL_REEL_IS_STOPED, allReelStoped);
        }
    }
}
