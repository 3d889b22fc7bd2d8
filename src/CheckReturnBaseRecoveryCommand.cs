/*
 * Requests recovery of the round's stops by dispatching RECOVERY_TAKE_RNG, but only when the saved
 * recovery state is idle and the saved scene is the base game. The injected game state, RNG and
 * base recovery are not read.
 */
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

public class CheckReturnBaseRecoveryCommand : EventCommand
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
        if (recoveryState.currentState == (int)RecoveryState.idle && recoveryState.currentScene == (int)ScenesType.BaseGame)
        {
            dispatcher.Dispatch(GamesEvent.GameEvents.RECOVERY_TAKE_RNG);
        }
    }
}
