/*
 * Saves the gamble round into the gamble recovery record: up to ten dealt cards, the card color
 * once past INIT, the gamble times limit, the gamble win, the result and the player's color pick.
 * It then pushes the flow state without changing needRecovery.
 */
using System;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.command.impl;
using UnityEngine;

public class SaveGambleRecoveryCommand : EventCommand
{
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher dispatcher { get; set; }

    [Inject]
    public IGameData game { get; set; }

    [Inject]
    public IMathRNG rng { get; set; }

    [Inject]
    public IRecoveryGameState recoveryState { get; set; }

    [Inject]
    public IGambleRecovery gambleRecovery { get; set; }

    [Inject]
    public IPlatFormService plat { get; set; }

    public override void Execute()
    {
      gambleRecovery.cardHistory = new byte[10];
      // Fills a fixed 10 slots: with 3 cards in history, slots 0 to 2 get the cards and 3 to 9 get
      // 255; cards past the tenth are dropped.
      for (byte i = 0; i < gambleRecovery.cardHistory.Length; i++)
      {
          if (i < rng.pokerHistory.Count)
          {
              gambleRecovery.cardHistory[i] = (byte)rng.pokerHistory[i];
          }
          else
          {
              gambleRecovery.cardHistory[i] = 255; // 3byte similar to FF
          }
      }

      // gambleState is whatever the record held before this call; while it equals INIT the stored
      // color is left as it was.
      if (gambleRecovery.gambleState != (int)GamesEvent.GambleEvents.INIT)
      {      
        gambleRecovery.cardColor = (byte)rng.gamblePokerColor[0];
      }
      
      gambleRecovery.gambleTimeLimit = game.gambleTimesLimit;
      gambleRecovery.gambleWin = Convert.ToUInt32(rng.sumGambleAmount);

      gambleRecovery.gambleResult = rng.gambleResult;
      gambleRecovery.playerSelectColorIsBlack = rng.gambleSelectIsBlack;

      plat.saveGambleRecoveryData(gambleRecovery);

      plat.updateCurrentGameFlowState(recoveryState);

    }
}
