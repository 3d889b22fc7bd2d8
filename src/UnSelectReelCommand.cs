/*
 * With credit left, selects the highest line count and the largest bet that the credit covers. If
 * no bet fits at the current denom, it steps down through the enabled denoms, recomputing credit
 * from cash at each, until one fits. It then sets the bet and double-up limit and dispatches
 * change events for denom, credit, bet and line.
 */
using System;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

public class UnSelectReelCommand : EventCommand
{
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher dispatcher { get; set; }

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
    public IGameData game { get; set; }

    [Inject]
    public IFunctionSetting functionSet { get; set; }

    /// <summary>
    /// Starts false and is set true by checkBet when a bet fits.
    /// </summary>
    private bool haveRs = false;
    private int newLine;
    private int newBet;

    public override void Execute()
    {



        if (game.credit > 0)
        {
            game.lineIndex = (byte)(game.lineList.Length - 1);
            game.line = game.lineList[game.lineIndex];

            checkBet();
            if (!haveRs)
            {
                // The search includes the current denom itself, so that denom is checked again
                // before lower ones are tried.
                for (int i = game.denomIndex; i >= 0; i--)
                {
                    if (functionSet.DenomSelection[i])
                    {
                        game.denomIndex = (byte)i;
                        game.denom = functionSet.Denom[game.denomIndex];
                        // Recomputes credit as floor(cash / denom). For example, cash 3 at denom
                        // 0.01 gives 300.
                        game.credit = Convert.ToInt64(Math.Floor(Math.Round(game.cash / (Math.Round(game.denom, 3)), 4)));
                        checkBet();
                        if (haveRs)
                        {
                            break;
                        }
                    }
                }
            }


            // Also when no bet fits: the line, denom and credit set above go with their bet and
            // double-up limit, and are shown.
            game.line = game.lineList[game.lineIndex];
            game.bet = game.betList[game.betIndex] * game.line;
            // Converts the double-up cent limit into credits at the chosen denom.
            game.gambleWinLimit = Convert.ToUInt64(functionSet.MaxDoubleUpCentLimit / (Math.Round(game.denom, 3)));
            
            dispatcher.Dispatch(GamesEvent.GameEvents.CHANGE_DENOM);
            dispatcher.Dispatch(GamesEvent.GameEvents.CHANGE_CREDIT);
            dispatcher.Dispatch(GamesEvent.GameEvents.CHANGE_BET);
            dispatcher.Dispatch(GamesEvent.GameEvents.CHANGE_LINE);
        }






    }

    /// <summary>
    /// Scans bets from largest to smallest and keeps the first whose cost, bet times lines, is
    /// within credit. For example, bets {1,2,5} with 9 lines and credit 20 pick 2, costing 18. If
    /// none fits, betIndex is left unchanged.
    /// </summary>
    private void checkBet()
    {
        for (int i = game.betList.Length - 1; i >= 0; i--)
        {
            newBet = game.betList[i] * game.line;
            if (game.credit >= newBet)
            {
                game.betIndex = (byte)i;
                haveRs = true;
                break;
            }
        }
    }
}
