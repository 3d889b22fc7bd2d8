/*
 * Books and shows the win lines of a server result. For each line it first marks positions that
 * hold symbol 0 or 1, or that sit on a locked reel in the free game, in allWildPosition. It then
 * computes the line's amount from WinCredit, Multiply and a bet, and adds it to the base sum or to
 * the free totals. When the base game follows a free game or a gamble, the carried-over total
 * replaces the sum. The line returned by nextWinData then decides the big win, the free-game
 * trigger and how lines are shown. Last, the base result goes into history and recovery state, or
 * the free data is saved.
 */
using System;
using System.Collections;
using GameWebSocketServer;
using static GamesEvent;
using static LineEvent;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

public class GemShowWebWinLineCommand : ShowWebWinLineCommand
{
    public override void Execute()
    {
        if (rng.winLineDatas.Count > 0)
        {
            // Starts at -1 so that any line with SymbolID below 4 raises it. A wild position found
            // later sets it to 0.
            rng.topSymbolID = -1;
            // A fresh reels-by-rows grid for each result, so marks never carry over from the last
            // spin.
            rng.allWildPosition = new bool[strips.reelXCount, strips.reelYCount];
            rng.sumWinAmount = currentWin = 0;
            foreach (ServerResponseWinLineDetail winLineData in rng.winLineDatas)
            {
                for (byte j = 0; j < winLineData.Position.Count; j++)
                {
                    uint[] currentStrip;
                    if (state.currentScene == GameScenes.BASE_GAME)
                    {
                        currentStrip = strips.getBaseGameStripByReelNum(winLineData.Position[j][0]);
                    }
                    else
                    {
                        currentStrip = strips.getFreeGameStripByReelNum(winLineData.Position[j][0]);
                    }
                    // The symbol sits at the row offset below the reel's stop and wraps past the
                    // strip end. For example, with a strip of 30, a stop at 28 and row 3, the
                    // index is 31 % 30 = 1.
                    uint symbolID = currentStrip[(rng.baseGameRNG[winLineData.Position[j][0]] + winLineData.Position[j][1]) % (uint)currentStrip.Length];
                    // && binds tighter than ||, so symbols 0 and 1 count in both scenes, while the
                    // locked-reel test applies only in the free game.
                    if (symbolID == 0 || symbolID == 1 || reelData.reelLocked[winLineData.Position[j][0]] && state.currentScene == GameScenes.FREE_GAME)
                    {
                        rng.allWildPosition[winLineData.Position[j][0], winLineData.Position[j][1]] = true;
                        rng.topSymbolID = 0;
                    }
                }
                if (state.currentScene == GameScenes.BASE_GAME)
                {
                    if (winLineData.SymbolID == 1)
                    {
                        // Symbol-1 lines pay on game.bet; all other lines pay on the bet picked
                        // from betList. One already paid (the free total, shown again after a
                        // restart) keeps its amount.
                        if (!winLineData.uesed)
                            winLineData.winLineAmount = winLineData.WinCredit * winLineData.Multiply * game.bet;
                    }
                    else
                    {
                        winLineData.winLineAmount = winLineData.WinCredit * winLineData.Multiply * game.betList[game.betIndex];
                    }
                    // After a gamble with a positive gamble total, the sum is set to that total
                    // for each line rather than adding the line amounts.
                    if (game.havePlayGamble && rng.sumGambleAmount > 0)
                    {
                        rng.sumWinAmount = Convert.ToInt64(rng.sumGambleAmount);
                    }
                    else
                    {
                        rng.sumWinAmount += winLineData.winLineAmount;
                    }
                }
                else
                {
                    if (winLineData.SymbolID == 1)
                    {
                        winLineData.winLineAmount = winLineData.WinCredit * winLineData.Multiply * game.bet;
                    }
                    else
                    {
                        winLineData.winLineAmount = winLineData.WinCredit * winLineData.Multiply * game.betList[game.betIndex];
                    }
                    // A free-game line adds to both the running free total and this spin's
                    // currentWin.
                    rng.sumFreeWinAmount += winLineData.winLineAmount;
                    currentWin += winLineData.winLineAmount;
                }
                // On the first base-game result after a free game, the free total becomes this
                // line's amount and the whole sum. It is then zeroed, so only one line takes it.
                if (rng.sumFreeWinAmount > 0 && state.currentScene == GameScenes.BASE_GAME && state.lastScene == GameScenes.FREE_GAME)
                {
                    winLineData.uesed = true;
                    rng.sumWinAmount = (winLineData.winLineAmount = Convert.ToInt64(rng.sumFreeWinAmount));
                    rng.sumFreeWinAmount = 0;
                }
                // After a gamble, the symbol-1 line carries the gamble total as its amount and as
                // the sum, and is marked as paid.
                if (rng.sumGambleAmount > 0 && state.currentScene == GameScenes.BASE_GAME && state.lastScene == GameScenes.GAMBLE && winLineData.SymbolID == 1)
                {
                    winLineData.uesed = true;
                    rng.sumWinAmount = (winLineData.winLineAmount = Convert.ToInt64(rng.sumGambleAmount));
                }
                // Keeps the highest SymbolID below 4 over all lines. For example, lines with
                // symbols 2 and 5 leave it at 2.
                if (winLineData.SymbolID < 4 && winLineData.SymbolID > rng.topSymbolID)
                {
                    rng.topSymbolID = winLineData.SymbolID;
                }
            }
            ServerResponseWinLineDetail winLineDataWithWild = rng.nextWinData();
            // A big win needs a sum above 50 times game.bet, for example 600 on a bet of 10, and
            // is skipped while the picked line is an unpaid WinType 1 line.
            if (rng.sumWinAmount > game.bet * 50 && (winLineDataWithWild.WinType != 1 || winLineDataWithWild.uesed))
            {
                dispatcher.Dispatch(GameEvents.SHOW_BIG_WIN);
                state.bigwinState = BigwinStates.BIG_WIN_ON;
            }
            // An unpaid WinType 1 line is a trigger. The mask shows, and after 3 s the game
            // changes to the free game (base game) or retriggers (free game). In the free game
            // this happens only while the awarded spin count is below freegameTimesLimit.
            if (!winLineDataWithWild.uesed && winLineDataWithWild.WinType == 1)
            {
                dispatcher.Dispatch(LineEvents.START_PLAY_WILD_ANIMATION);
                MonoBehaviour root = contextView.GetComponent<GameBootstrap>();
                if (state.currentScene == GameScenes.BASE_GAME || (state.currentScene == GameScenes.FREE_GAME && rng.freeSpinTimes[rng.freeSpinTimeSelect] < game.freegameTimesLimit))
                {
                    hitFreeGame = true;
                    dispatcher.Dispatch(GameEvents.SHOW_SYMBOL_MASK, winLineDataWithWild);
                    root.StartCoroutine(delayToFreeSelectMathod());
                }
                if (state.currentScene == GameScenes.BASE_GAME)
                {
                    // In the base game, the trigger line's amount seeds the free total.
                    rng.sumFreeWinAmount = winLineDataWithWild.winLineAmount;
                }
            }
            if (winLineDataWithWild.uesed && winLineDataWithWild.WinType == 1)
            {
                dispatcher.Dispatch(GameEvents.START_LISTENER_SHOW_WIN_DONE);
            }
            // A single line flickers continuously and ends the line display at once. With several
            // lines, the command cycles through them instead.
            if (rng.winLineDatas.Count == 1)
            {
                // Show-win-done listening starts unless a fresh trigger is pending. A trigger that
                // was already paid does not block it.
                if (!hitFreeGame || (hitFreeGame && winLineDataWithWild.uesed && winLineDataWithWild.WinType == 1))
                {
                    dispatcher.Dispatch(GameEvents.START_LISTENER_SHOW_WIN_DONE);
                }
                dispatcher.Dispatch(LineEvents.START_PLAY_WILD_ANIMATION);
                dispatcher.Dispatch(LineEvents.FLICKER_ALL_THE_TIME, winLineDataWithWild);
                dispatcher.Dispatch(GameEvents.SHOW_WIN_LINE_OVER);
            }
            else
            {
                loop = true;
                showCount++;
                winLineDataWithWild.firstWinSymbolIndex = winLineDataWithWild.Position[0];
                if (!winLineDataWithWild.uesed && hitFreeGame)
                {
                    dispatcher.Dispatch(LineEvents.FLICKER_ALL_THE_TIME, winLineDataWithWild);
                }
                else
                {
                    dispatcher.Dispatch(GameEvents.SHOW_ALL_WIN_LINES);
                }
                // Without a trigger, the command listens for line show events. A free-game
                // retrigger waits for ADD_RETRIGGER_TIMES_DONE. A base-game trigger is not
                // retained here.
                if (!hitFreeGame)
                {
                    Listen(true);
                    Retain();
                }
                else if (hitFreeGame && state.currentScene == GameScenes.FREE_GAME)
                {
                    dispatcher.UpdateListener(true, GameEvents.ADD_RETRIGGER_TIMES_DONE, reTriggerDone);
                    Retain();
                }
            }
        }
        else
        {
            dispatcher.Dispatch(GameEvents.NOT_WIN);
        }
        if (state.currentScene == GameScenes.BASE_GAME)
        {
            // Convert throws an OverflowException if the sum is negative or too large for a uint.
            baseHistory.currentWin = Convert.ToUInt32(rng.sumWinAmount);
            baseHistory.win = Convert.ToUInt32(rng.sumWinAmount);
            // The credit is game.credit plus the win, rounded to 4 decimals before the unsigned
            // conversion.
            baseHistory.credit = Convert.ToUInt64(Math.Round(game.credit + rng.sumWinAmount, 4));
            baseHistory.bet = Convert.ToUInt32(game.bet);
            baseHistory.line = game.lineIndex;
            baseHistory.rng = rng.baseGameRNG;
            // The result is saved with its win still to take; a game without a win is over.
            recoveryState.currentScene = (int)ScenesType.BaseGame;
            recoveryState.currentState = (int)RecoveryState.takeRNG;
            dispatcher.Dispatch(RecoveryEvents.SAVE_BASE_DATA);
            if (rng.sumWinAmount == 0)
            {
                plat.saveBaseHistory(baseHistory);
            }
        }
        else if (state.currentScene == GameScenes.FREE_GAME)
        {
            dispatcher.Dispatch(RecoveryEvents.SAVE_FREE_DATA);
        }
    }

    /// <summary>
    /// Waits 3 seconds, then changes scene only if the game has not entered LOCK in the meantime.
    /// </summary>
    private IEnumerator delayToFreeSelectMathod()
    {
        yield return new WaitForSeconds(3f);
        if (state.currentState != GameStates.LOCK)
        {
            if (state.currentScene == GameScenes.BASE_GAME)
            {
                dispatcher.Dispatch(GameEvents.CHANGE_FREE);
            }
            else
            {
                dispatcher.Dispatch(GameEvents.FREE_RETRIGGER);
            }
        }
        yield break;
    }
}
