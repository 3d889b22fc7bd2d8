/*
 * Moves a pending base game win into cash and credit and books its meters and history. It then
 * clears the round's win through rng.afterTakeWin, saves recovery, and raises follow-up events for
 * jackpot display, hand pay and the cash limit. Outside the base game, or with a zero win, it does
 * nothing.
 */
using System;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

public class TakeWinAmountCommand : EventCommand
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
    public IPlatFormService plat { get; set; }

    [Inject]
    public IFunctionSetting functionSet { get; set; }

    [Inject]
    public IRecoveryGameState recoveryState { get; set; }

    [Inject]
    public IBaseGameRecovery baseRecovery { get; set; }

    [Inject]
    public IMathStrips strips { get; set; }

    [Inject]
    public IFunctionSetting funData { get; set; }

    [Inject]
    public IJPPoolsData jpPools { get; set; }

    [Inject]
    public ILogService log { get; set; }

    /// <summary>
    /// A copy of the win taken before afterTakeWin, used by the later hand pay and cash checks.
    /// </summary>
    private double sumWinAmount = 0;

    public override void Execute()
    {
        if (state.currentScene == GamesEvent.GameScenes.BASE_GAME)
        {
            if (rng.sumWinAmount > 0)
            {
                // Adds the win times the denom, rounded to 3 places, and keeps cash to 4 places.
                // Credit is then cash divided by denom, floored. For example, 200 at denom 0.05
                // adds 10.0 to cash.
                game.cash = Math.Round(game.cash + (rng.sumWinAmount * (Math.Round(game.denom, 3))), 4);
                game.credit = Convert.ToInt64(Math.Floor(Math.Round(game.cash / (Math.Round(game.denom, 3)), 4)));
                sumWinAmount = rng.sumWinAmount;
                // The win is booked with its game, unless the gamble booked them on its way back.
                if (!game.haveInGambleAndSaveHistory)
                {
                    plat.saveMetersByFieldName(Math.Round(sumWinAmount * Math.Round(game.denom, 3), 4), "WinCredit");
                    plat.saveMetersByFieldName(1, "WinTimes");
                    plat.saveBaseHistory(baseHistory);
                }

                dispatcher.Dispatch(GamesEvent.GameEvents.TAKE_WIN);
                dispatcher.Dispatch(GamesEvent.GameEvents.CHANGE_CREDIT);  
                
                rng.afterTakeWin();
                // The save comes after afterTakeWin, so the stored record reflects rng once the
                // win is taken.
                dispatcher.Dispatch(GamesEvent.RecoveryEvents.SAVE_BASE_DATA);
                dispatcher.Dispatch(GamesEvent.GameEvents.CREDIT_ON_PLUS);
                dispatcher.Dispatch(GamesEvent.GameEvents.AFTER_TAKE_WIN_OVER);

                if (jpPools.currentShowHit != null && !jpPools.showingHitJp)
                {
                    dispatcher.Dispatch(GamesEvent.GameEvents.SHOW_HIT_JP);
                }

                // Hand pay receives the win value truncated to an int. The cash-over event below
                // fires only when no hand pay did.
                if ((sumWinAmount * (Math.Round(game.denom, 3))) >= functionSet.MaxtHandPayCentLimit)
                {
                    dispatcher.Dispatch(GamesEvent.GameEvents.HAND_PAY, (int)(sumWinAmount * (Math.Round(game.denom, 3))));
                }

                if (game.cash >= functionSet.MaxCentLimit && (sumWinAmount * (Math.Round(game.denom, 3))) < functionSet.MaxtHandPayCentLimit)
                {
                    dispatcher.Dispatch(GamesEvent.GameEvents.CASH_OVER);
                }

                // Cleared so the next win is booked here again.
                game.haveInGambleAndSaveHistory = false;
            }
        }
    }

}
