/*
 * Before wins are shown, scans each reel's visible rows for strip symbol 0. During the free game
 * it locks any unlocked reel whose every visible row holds that symbol. The strip comes from the
 * base-game or free-game set according to the current scene. The stop for each reel is read from
 * baseGameRNG in both scenes. Locks persist in reelData.reelLocked, which the free-select command
 * resets.
 */
using UnityEngine;
using LitJson;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

public class GemBeforeShowWinCommand :EventCommand
{
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher dispatcher {get;set;}
	[Inject]
	public IMathStrips strips {get;set;}
	[Inject]
	public IMathRNG rng{ get;set; }
	[Inject]
	public IGameState state{ get;set; }
	[Inject]
	public IReelData reelData{ get;set; }
	public override void Execute()
	{
		{
			byte wildRows;
			uint[] stripX;
			byte stripIndex;
			// One pass per haveC1 entry; wildRows restarts at zero for each reel and counts the
			// rows whose symbol is 0.
			for (byte i = 0; i < rng.haveC1.Length; i++)
			{
				wildRows = 0;
				stripIndex = 0;
				if (state.currentScene== GamesEvent.GameScenes.BASE_GAME)
				{
					stripX = strips.getBaseGameStripByReelNum(i);
				}
				else
				{
					stripX = strips.getFreeGameStripByReelNum(i);
				}

				for (byte y = 0; y < strips.reelYCount; y++)
				{
					// A position past the end of the strip wraps around it. With a strip length
					// of 30 and a stop of 29, rows 0 to 2 read 29, 0 and 1.
					if (rng.baseGameRNG[i] + y >= stripX.Length)
					{
						stripIndex = (byte)((rng.baseGameRNG[i] + y) % stripX.Length);
					}
					else
					{
						stripIndex = (byte)(rng.baseGameRNG[i] + y);
					}
					if (stripX[stripIndex] == 0)
					{
						wildRows++;
					}
				}
				// Locking happens only in the free game and only when all reelYCount rows matched;
				// with 3 rows a count of 2 leaves the reel unlocked, and nothing here clears a
				// lock once set.
				if (state.currentScene== GamesEvent.GameScenes.FREE_GAME && reelData.reelLocked[i] == false && wildRows == strips.reelYCount)
				{
					reelData.reelLocked[i] = true;
				}
			}
		}

	}
}
