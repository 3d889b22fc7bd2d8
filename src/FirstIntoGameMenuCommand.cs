/*
 * Backs up the history table and the base game RNG; GameMenuChangeSetCommand restores both.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class FirstIntoGameMenuCommand : EventCommand
{
	[Inject]
	public IBaseGameHistory baseHistory { get; set; }

	[Inject]
	public IMathRNG rng { get; set; }

	public override void Execute()
	{
		//备份历史记录表
		baseHistory.backupData();

		//记录结算时的RNG的波动值
		rng.menuBackupGameRNG = rng.baseGameRNG;
	}
}
