using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.api;
using strange.extensions.context.api;
using UnityEngine;

public class MaxBetCommand : EventCommand
{

	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher dispatcher { get; set;}

	[Inject]
	public IGameState state{ get; set; }

	[Inject]
	public IGameData game{ get; set; }

	/// <summary>
	/// Only in GAME_IDLE does it raise the bet; in SHOW_WIN_DONE the same key takes the win instead.
	/// </summary>
	public override void Execute ()
	{
		if (state.currentState == GamesEvent.GameStates.GAME_IDLE) {
			
			// Highest entry of betList times the current line count; betList must not be empty.
			game.betIndex = (byte)(game.betList.Length - 1);
			game.bet = game.betList [game.betIndex] * game.line;
			dispatcher.Dispatch (GamesEvent.GameEvents.CHANGE_BET);
			dispatcher.Dispatch (GamesEvent.GameEvents.CHECK_SPIN);

		}else if(state.currentState == GamesEvent.GameStates.SHOW_WIN_DONE){
			dispatcher.Dispatch (GamesEvent.GameEvents.CHECK_TAKE_WIN);
		}

	}

}
