/*
 * Applies the game menu's settings to the game data. It recomputes gamble limits and rebuilds the
 * bet list and denomination where the settings no longer match. It then restores the history and
 * RNG that FirstIntoGameMenuCommand backed up.
 */
using System;
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class GameMenuChangeSetCommand : EventCommand
{
	[Inject]
	public IPlatFormService plat { get; set; }

	[Inject]
	public IFunctionSetting functionSet { get; set; }

	[Inject]
	public IGameData game { get; set; }

	[Inject]
	public IBaseGameHistory baseHistory { get; set; }

	[Inject]
	public IMathRNG rng { get; set; }

	public override void Execute()
	{
		// The limit in cents becomes credits, for example 100 / 0.01 = 10000.
		game.gambleWinLimit = Convert.ToUInt64(functionSet.MaxDoubleUpCentLimit / Math.Round(game.denom, 3));

		game.gambleMaxTimesLimit = (byte)plat.GetDoubleUpTimesLimit(false);

		// With a limit of 5 the list becomes 1 to 5, betIndex is clamped to at most 4, and bet is
		// that multiple times game.line.
		if (game.betList.Length != plat.GetMaxBetMultipleLimit(false))
		{
			byte maxBetList = (byte)plat.GetMaxBetMultipleLimit(false);

			game.betList = new int[maxBetList];

			for (byte i = 0; i < maxBetList; i++)
			{
				game.betList[i] = i + 1;
			}
			if (game.betIndex >= game.betList.Length)
			{
				game.betIndex = (byte)(game.betList.Length - 1);
			}

			game.bet = game.betList[game.betIndex] * game.line;
		}

		if (!functionSet.DenomSelection[game.denomIndex])
		{
			// The first enabled denomination is taken; if none is enabled, the current one stays.
			for (int i = 0; i < functionSet.Denom.Length; i++)
			{
				if (functionSet.DenomSelection[i])
				{
					game.denomIndex = (byte)i;
					game.denom = functionSet.Denom[game.denomIndex];
					// Credit and the gamble limit above were in the old denom's credits.
					game.credit = Convert.ToInt64(Math.Floor(Math.Round(game.cash / Math.Round(game.denom, 3), 4)));
					game.gambleWinLimit = Convert.ToUInt64(functionSet.MaxDoubleUpCentLimit / Math.Round(game.denom, 3));
					break;
				}
			}
		}

		//恢复历史记录表
		baseHistory.resetData();

		//恢复RNG的波动值
		rng.baseGameRNG = rng.menuBackupGameRNG;
	}
}
