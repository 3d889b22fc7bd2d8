/*
 * Runs after a gamble: it sets the recovery state back to the base game with the win still to
 * take, then dispatches SAVE_GAMBLE_BACK_BASE_DATA. Scene and state are written before the
 * dispatch, so any handler of that event reads the updated values.
 */
using static GamesEvent;
using static LineEvent;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

public class AfterGambleCommand : EventCommand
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
    public IMathStrips strips { get; set; }	
	[Inject]
	public IFunctionSetting funData { get; set; }
    
    public override void Execute()
    {
        bool.Parse(evt.data.ToString());
        // Back in the base game, idle with the gamble's result booked.
        recoveryState.currentScene = (int)ScenesType.BaseGame;
        recoveryState.currentState = (int)RecoveryState.takeRNG;
        dispatcher.Dispatch(GamesEvent.RecoveryEvents.SAVE_GAMBLE_BACK_BASE_DATA);
    }
}
