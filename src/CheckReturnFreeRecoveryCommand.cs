/*
 * On an idle saved recovery state, requests the round's stops through RECOVERY_TAKE_RNG for both
 * the base and the free scene. The free scene also dispatches CHANGE_AUTO_SWITCH with true after
 * it. Any other state or scene dispatches nothing.
 */
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

public class CheckReturnFreeRecoveryCommand : EventCommand
{
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher dispatcher { get; set; }

    [Inject]
    public IGameState state { get; set; }

    [Inject]
    public IMathRNG rng { get; set; }

    [Inject]
    public IRecoveryGameState recoveryState { get; set; }

    [Inject]
    public IBaseGameRecovery baseRecovery { get; set; }

    public override void Execute()
    {
        if (recoveryState.currentState == (int)RecoveryState.idle)
        {
            // The base scene sends only the stop request.
            if (recoveryState.currentScene == (int)ScenesType.BaseGame)
            {
                dispatcher.Dispatch(GamesEvent.GameEvents.RECOVERY_TAKE_RNG);
            }
            else if (recoveryState.currentScene == (int)ScenesType.FreeGame)
            {
                dispatcher.Dispatch(GamesEvent.GameEvents.RECOVERY_TAKE_RNG);
                dispatcher.Dispatch(GamesEvent.GameEvents.CHANGE_AUTO_SWITCH, true);
            }
        }
    }
}
