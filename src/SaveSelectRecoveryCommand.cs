/*
 * Saves the free spin choices from the math RNG into the free select recovery record, then pushes
 * the flow state through the platform without touching needRecovery.
 */
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.command.impl;
using UnityEngine;

public class SaveSelectRecoveryCommand : EventCommand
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
    public IFreeSelectRecovery selectRecovery { get; set; }

    [Inject]
    public IPlatFormService plat { get; set; }

    public override void Execute()
    {
      
      selectRecovery.times = rng.freeSpinTimes;

      // Saved before the flow state update, the same order the other save commands use.
      plat.saveSelectRecoveryData(selectRecovery);

      plat.updateCurrentGameFlowState(recoveryState);

    }
}
