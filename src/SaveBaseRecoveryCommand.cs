using System;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

/// <summary>
/// Copies the current credit, bet, denom, language, reel stops, win lines and the wins not yet taken
/// into base recovery and persists them through the platform.
/// </summary>
public class SaveBaseRecoveryCommand : EventCommand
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

    public override void Execute()
    {

        baseRecovery.addCredit = baseHistory.addCredit;
        baseRecovery.washCredit = baseHistory.washCredit;

        baseRecovery.betIndex = game.betIndex;
        baseRecovery.line = game.lineIndex;
        baseRecovery.credit = Convert.ToUInt64(game.credit);
        baseRecovery.cash = game.cash;
        baseRecovery.denomIndex = game.denomIndex;
        baseRecovery.language = game.language.ToCharArray();
        baseRecovery.rng = rng.baseGameRNG;
        // The win not yet taken, and whether the stops of the round are in (else a restart asks again).
        baseRecovery.sumWinAmount = Convert.ToUInt64(rng.sumWinAmount);
        baseRecovery.haveRng = !rng.waitRNG;
        // The free and gamble totals, and the round's lines, which a restart shows and pays again.
        baseRecovery.sumFreeWinAmount = Convert.ToUInt64(rng.sumFreeWinAmount);
        baseRecovery.sumGambleAmount = Convert.ToUInt64(rng.sumGambleAmount);
        baseRecovery.winLines = Json.JSONHelper.Serialize(rng.winLineDatas).ToCharArray();
        plat.saveBaseGameRecoveryData(baseRecovery);

        // needRecovery is true only while the save runs, so the stored flow state marks the game
        // as needing recovery. The in-memory flag is cleared afterward.
        recoveryState.needRecovery = true;

        plat.updateCurrentGameFlowState(recoveryState);
        recoveryState.needRecovery = false;
    }
}
