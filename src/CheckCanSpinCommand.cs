/*
 * Decides what a spin request does. In the base game, any pending win goes to CHECK_TAKE_WIN; cash
 * over, a cash limit overrun or hand pay refuse the spin; and a queued server lock is served
 * instead of spinning. Otherwise, with enough credit for the bet, it charges the bet, records
 * history, meters and recovery data, and dispatches SAVE_BASE_DATA, CHANGE_CREDIT and SPIN in that
 * order. In the free game it spins without charging.
 */
using System;
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

public class CheckCanSpinCommand : EventCommand
{
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher dispatcher { get; set; }

    [Inject]
    public IGameState state { get; set; }

    [Inject]
    public IGameData game { get; set; }

    [Inject]
    public IMathRNG rng { get; set; }

    [Inject]
    public IBaseGameHistory baseHistory { get; set; }

    [Inject]
    public IFreeGameHistory freeHistory { get; set; }

    [Inject]
    public IPlatFormService plat { get; set; }

    [Inject]
    public IFunctionSetting functionSet { get; set; }

    [Inject]
    public IRecoveryGameState recoveryState { get; set; }

    [Inject]
    public IBaseGameRecovery baseRecovery { get; set; }

	[Inject]
	public IWebSocket webSocket{get;set;}

	[Inject]
	public ISystemObj systemobj {get;set;}

    public override void Execute()
    {
        if (state.currentScene == GamesEvent.GameScenes.BASE_GAME)
        {
            if (rng.sumWinAmount > 0 || rng.sumGambleAmount > 0)
            {
                dispatcher.Dispatch(GamesEvent.GameEvents.CHECK_TAKE_WIN);
                return;
            }
            else
            {
                // A stop here dispatches nothing, so the request is dropped silently.
                if (state.currentState == GamesEvent.GameStates.CASH_OVER || game.cash > functionSet.MaxCentLimit)
                {
                    return;
                }
                if (state.currentState == GamesEvent.GameStates.HAND_PAY)
                {
                    return;
                }
				if(state.machineWantLock){
					// Only a SERVER_LOCK entry locks the machine and answers the web page. Any
					// other entry is taken off the queue, and the spin is still refused.
					IServerCommandData data = (IServerCommandData)systemobj.serverLockCommands.Dequeue();
					switch(data.eventType){
						case GamesEvent.GameEvents.SERVER_LOCK:
							state.machineWantLock = false;
							state.machineLock = true;
							dispatcher.Dispatch(GamesEvent.GameEvents.SERVER_LOCK);
							webSocket.responseState(data.webPageID, "Lock",true,"locked");
							break;
					}
					return;
				}
				if (game.credit >= game.bet)
                {
                    baseHistory.beforeCredit = Convert.ToUInt64(game.credit);

                    baseRecovery.beforeCredit = Convert.ToUInt64(game.credit);

                    recoveryState.needRecovery = false;

                    //记录当前denom值
                    baseHistory.denom = game.denom;
                    // The format is exactly 20 characters, with two spaces after the date, and the
                    // char array takes it whole.
                    baseHistory.time = DateTime.Now.ToString("yyyy/MM/dd  HH:mm:ss").ToCharArray(0, 20);

                    //押注credit根据credit刷新
                    game.cash = Math.Round(game.cash - (game.bet * Math.Round(game.denom, 3)), 4);
                    // For example, with cash 10.00, bet 50 and denom 0.01, cash becomes 9.5 and
                    // credit becomes floor(round(9.5 / 0.01, 4)) = 950. Rounding to 4 places
                    // before Floor keeps a quotient just under a whole number from losing a
                    // credit.
                    game.credit = Convert.ToInt64(Math.Floor(Math.Round(game.cash / Math.Round(game.denom, 3), 4)));

                    game.havePlayGamble = false;

                    // The bet is booked on the meters, and the charged round is saved rolling
                    // with no stops yet.
                    plat.saveMetersByFieldName(Math.Round(game.bet * Math.Round(game.denom, 3), 4), "BetCredit");
                    plat.saveMetersByFieldName(1, "BetTimes");
                    recoveryState.currentScene = (int)ScenesType.BaseGame;
                    recoveryState.currentState = (int)RecoveryState.idle;
                    baseRecovery.hadIntoFree = false;

                    // waitRNG and the saved base data are in place before SPIN is dispatched.
                    rng.waitRNG = true;
                    dispatcher.Dispatch(GamesEvent.RecoveryEvents.SAVE_BASE_DATA);

                    dispatcher.Dispatch(GamesEvent.GameEvents.CHANGE_CREDIT);

                    dispatcher.Dispatch(GamesEvent.GameEvents.SPIN);
                }
                else
                {
                    dispatcher.Dispatch(GamesEvent.GameEvents.CAN_NOT_SPIN);
                }
            }
        }
        else if (state.currentScene == GamesEvent.GameScenes.FREE_GAME)
        {
            // A free spin charges nothing and clears hitAllReelStop before the new spin.
            rng.hitAllReelStop = false;

            recoveryState.needRecovery = false;

            rng.waitRNG = true;

            dispatcher.Dispatch(GamesEvent.GameEvents.SPIN);
        }
    }
}
