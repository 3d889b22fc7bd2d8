/*
 * Prepares the shared game state for entering the free game and persists it for recovery. It fixes
 * the free-spin count to a single option and clears every reel lock. It copies the base-game reel
 * stops and sequence number into backup fields. It then marks recovery as inside the free game and
 * dispatches three save events in turn.
 */
using UnityEngine;

using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.pool.api;
using LitJson;

using strange.extensions.pool.impl;
using UnityEngine.UI;


public class GemBeforeFreeSelectCommand : EventCommand{
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher dispatcher {get;set;}
	[Inject]
	public IMathRNG rng{ get;set; }
	[Inject]
	public IMathService math {get;set;}
	[Inject]
	public IReelData reelData {get;set;}
	[Inject]
	public IMathStrips strips {get;set;}
	[Inject]
	public IRecoveryGameState recoveryState {get;set;}
	[Inject]
	public IBaseGameRecovery baseRecovery {get;set;}
	[Inject]
	public IFreeSelectRecovery selectRecovery{get;set;}
	public override void Execute()
	{
		// Only one count is offered, so selection index 0 always picks 10 spins, and that 10 also
		// becomes the retrigger base.
		rng.freeSpinTimes = new int[]{ 10};
		rng.freeSpinTimeSelect = 0;
		rng.retriggerBase = rng.freeSpinTimes [(int)rng.freeSpinTimeSelect];
		// A fresh array unlocks every reel, one flag per reel column, so no lock from an earlier
		// free game carries over.
		reelData.reelLocked = new bool[strips.reelXCount];
		rng.backupGameRNG = new uint[rng.baseGameRNG.Length];
		rng.backupGameSeqNum = rng.gameSeqNum;
		// Element-by-element copy into a new array, so later writes to baseGameRNG leave the
		// backup stops untouched.
		for (byte i = 0; i < rng.backupGameRNG.Length; i++)
		{
			rng.backupGameRNG[i] = rng.baseGameRNG[i];
		}
		rng.backupwinLineDatas = rng.winLineDatas;
		// The free game is saved as entered, none of its spins played yet; a restart waits for
		// the start as the free game does.
		rng.alreadyPlayFreeTimes = 0;
		baseRecovery.hadIntoFree = true;
		recoveryState.currentScene = (int)ScenesType.FreeGame;
		recoveryState.currentState = (int)RecoveryState.takeRNG;
		// The saves are dispatched only after every field above is set: free-select data first,
		// then base data, then free data.
		dispatcher.Dispatch(GamesEvent.RecoveryEvents.SAVE_FREE_SELECT_DATA);
		dispatcher.Dispatch(GamesEvent.RecoveryEvents.SAVE_BASE_DATA);
		dispatcher.Dispatch(GamesEvent.RecoveryEvents.SAVE_FREE_DATA);
	}
}
