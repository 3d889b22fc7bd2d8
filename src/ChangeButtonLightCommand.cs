using System;
using strange.extensions.command.impl;
using static GamesEvent;
using static IOButtonEvent;

/// <summary>
/// Lights the cabinet buttons that act in the new state (after ChangeStateCommand in each chain) and
/// darkens the others. Output 1 lights a lamp, 0 darkens it.
/// </summary>
public class ChangeButtonLightCommand : EventCommand
{
	[Inject]
	public IGameState state { get; set; }

	[Inject]
	public IPlatFormService plat { get; set; }

	public override void Execute()
	{
		OutputButtonEvents[] lit;
		switch (state.currentState)
		{
			case GameStates.GAME_IDLE:
				// max bet, auto, bet down, bet up, start
				lit = new[] { OutputButtonEvents.MaximumBet, OutputButtonEvents.AutoPlay, OutputButtonEvents.StopFirstReel, OutputButtonEvents.StopSecondReel, OutputButtonEvents.Spin };
				break;
			case GameStates.REEL_ROLLING:
				// reel stops and stop all
				lit = new[] { OutputButtonEvents.StopFirstReel, OutputButtonEvents.StopSecondReel, OutputButtonEvents.StopThirdReel, OutputButtonEvents.StopFourthReel, OutputButtonEvents.StopFifthReel, OutputButtonEvents.Spin };
				break;
			case GameStates.SHOW_WIN_LINE:
			case GameStates.SHOW_WIN_DONE:
				// take win (max bet, Stop2, start) and double up
				lit = new[] { OutputButtonEvents.MaximumBet, OutputButtonEvents.StopSecondReel, OutputButtonEvents.StopFifthReel, OutputButtonEvents.Spin };
				break;
			case GameStates.GAMBLE:
				// take win, red, black, double up
				lit = new[] { OutputButtonEvents.StopSecondReel, OutputButtonEvents.StopThirdReel, OutputButtonEvents.StopFourthReel, OutputButtonEvents.StopFifthReel };
				break;
			default:
				lit = new OutputButtonEvents[0];
				break;
		}
		// Every button lamp up to Spin is set, so the lamps of the last state go dark.
		for (OutputButtonEvents id = OutputButtonEvents.MaximumBet; id <= OutputButtonEvents.Spin; id++)
		{
			plat.SetButtonOutputByID((byte)id, (byte)(Array.IndexOf(lit, id) < 0 ? 0 : 1));
		}
	}
}
