/*
 * Snapshots the free game's progress from the math RNG into the free game recovery record, saves
 * it through the platform, then pushes the flow state with needRecovery raised only for that call.
 */
using System;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.command.impl;
using UnityEngine;

public class SaveFreeRecoveryCommand : EventCommand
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
    public IFreeGameRecovery freeRecovery { get; set; }

    [Inject]
    public IPlatFormService plat { get; set; }

    public override void Execute()
    {
      // Convert.ToUInt32 throws OverflowException if the summed win is negative or above the uint
      // range.
      freeRecovery.win = Convert.ToUInt32(rng.sumFreeWinAmount);
      freeRecovery.retriggerBase = (byte)rng.retriggerBase;
      freeRecovery.rng = rng.baseGameRNG;
      // The chosen free spin count is cast to byte, so a count above 255 wraps.
      freeRecovery.freeMaxTimes = (byte)rng.freeSpinTimes[rng.freeSpinTimeSelect];
      freeRecovery.freeCurrentTimes = rng.alreadyPlayFreeTimes;

      plat.saveFreeGameRecoveryData(freeRecovery);

      recoveryState.needRecovery = true;
      
      plat.updateCurrentGameFlowState(recoveryState);
            
      recoveryState.needRecovery = false;
    }
}
