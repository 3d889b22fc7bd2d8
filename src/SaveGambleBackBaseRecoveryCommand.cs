/*
 * Settles a win when play goes from gamble back to the base game. It records the win meters, uses
 * the gamble amount as the win when gambleTimesLimit is below gambleMaxTimesLimit and that amount
 * is positive, adds the win to credit and cash, and saves the base recovery record with nothing
 * left to take. It then saves a history entry, clears the add and wash credit carried in both
 * records and sets haveInGambleAndSaveHistory.
 */
using System;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.command.impl;
using UnityEngine;

public class SaveGambleBackBaseRecoveryCommand : EventCommand
{
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher dispatcher { get; set; }

    [Inject]
    public IGameData game { get; set; }

    [Inject]
    public IMathRNG rng { get; set; }

    [Inject]
    public IBaseGameHistory baseHistory { get; set; }

    [Inject]
    public IRecoveryGameState recoveryState { get; set; }

    [Inject]
    public IBaseGameRecovery baseRecovery { get; set; }

    [Inject]
    public IPlatFormService plat { get; set; }

    [Inject]
    public IMathStrips strips { get; set; }

    [Inject]
    public IFunctionSetting funData { get; set; }

    public override void Execute()
    {
      // Meter value is the win in cash, win times denom rounded to 3 places, then rounded to 4,
      // e.g. 250 × 0.01 = 2.5; it uses the win before any gamble amount replaces it below.
      plat.saveMetersByFieldName(System.Math.Round(rng.sumWinAmount * System.Math.Round(game.denom, 3), 4), "WinCredit");
      plat.saveMetersByFieldName(1, "WinTimes");

      if(game.gambleTimesLimit < game.gambleMaxTimesLimit && rng.sumGambleAmount > 0)
      {
          rng.sumWinAmount = rng.sumGambleAmount;

          // 紀錄歷史紀錄
          baseHistory.credit = Convert.ToUInt64(Math.Round(
            game.credit + rng.sumWinAmount, 4)
          );
          baseHistory.win = Convert.ToUInt32(rng.sumWinAmount);

          plat.saveMetersByFieldName(System.Math.Round(rng.sumWinAmount * System.Math.Round(game.denom, 3), 4), "GamebleWinCredit");
          plat.saveMetersByFieldName(1, "GambleWinTimes");
      }

      // Uses sumWinAmount, which is the gamble amount if the branch above ran, e.g. credit 1000
      // plus 500 gives 1500, and cash 10 plus 500 × 0.01 gives 15.
      long credit = Convert.ToInt64(Math.Round(
            game.credit + rng.sumWinAmount, 4)
          );

      double cash = Math.Round(
            game.cash + rng.sumWinAmount * Math.Round(game.denom, 3) , 4);

      // Add and wash credit are read from the history record before they are zeroed below.
      baseRecovery.addCredit = baseHistory.addCredit;
      baseRecovery.washCredit = baseHistory.washCredit;
      baseRecovery.betIndex = game.betIndex;
      baseRecovery.line = game.lineIndex;
      baseRecovery.credit = Convert.ToUInt64(credit);
      baseRecovery.cash = cash;
      baseRecovery.denomIndex = game.denomIndex;
      baseRecovery.language = game.language.ToCharArray();
      baseRecovery.rng = rng.baseGameRNG;
      // The win is in the credit above, none is left to take.
      baseRecovery.sumGambleAmount = baseRecovery.sumWinAmount = 0;
      plat.saveBaseGameRecoveryData(baseRecovery);

      recoveryState.needRecovery = true;
      plat.updateCurrentGameFlowState(recoveryState);
      recoveryState.needRecovery = false;

      // The format gives 20 characters with a one-character date separator, which ToCharArray(0,
      // 20) takes whole.
      baseHistory.time = DateTime.Now.ToString("yyyy/MM/dd  HH:mm:ss").ToCharArray(0, 20);
      baseHistory.denom = game.denom;
      baseHistory.bet = Convert.ToUInt32(game.bet);
      baseHistory.line = game.lineIndex;
      baseHistory.rng = rng.baseGameRNG;
      plat.saveBaseHistory(baseHistory);

      // Zeroed after both saves, so the next save that reads baseHistory does not carry these
      // amounts again.
      baseHistory.addCredit = baseRecovery.addCredit = 0;
      baseHistory.washCredit = baseRecovery.washCredit = 0;

      game.haveInGambleAndSaveHistory = true;


    }
}
