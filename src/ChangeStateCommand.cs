using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

/// <summary>
/// Translates game events into the current state and scene. Events not listed leave both unchanged.
/// </summary>
public class ChangeStateCommand : EventCommand
{
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher dispatcher { get; set; }
	
	[Inject]
	public IGameState state { get; set; }
	
	[Inject]
	public ILogService log { get; set; }
	
	public override void Execute()
	{
		switch (evt.type)
		{
			case GamesEvent.GameEvents.BASE_GAME_INIT:
			case GamesEvent.GameEvents.FREE_GAME_SELECT_INIT:
			case GamesEvent.GameEvents.FREE_GAME_INIT:
			case GamesEvent.GameEvents.GAMBLE_INIT:
			// Any scene's init event resets the scene to BASE_GAME, not to the scene that was
			// initialised.
			case GamesEvent.GameEvents.INIT_DONE:
				state.currentState = GamesEvent.GameStates.GAME_IDLE;
				state.currentScene = GamesEvent.GameScenes.BASE_GAME;
				break;
			case GamesEvent.GameEvents.NO_WIN_LINE:
			case GamesEvent.GameEvents.NO_FREE_WIN_LINE:
				// evt.data must hold a string that parses as a bool. Anything else makes
				// bool.Parse throw. True means there are win lines still to show.
				if (bool.Parse(evt.data.ToString()))
				{
					state.currentState = GamesEvent.GameStates.WAIT_SHOW_WIN_LINE;
				}
				else
				{	
					state.currentState = GamesEvent.GameStates.GAME_IDLE;
				}
				
				state.currentScene = GamesEvent.GameScenes.BASE_GAME;
				break;
			case GamesEvent.GameEvents.ON_GAME_MENU:
				state.currentState = GamesEvent.GameStates.GAME_MENU;
				state.currentScene = GamesEvent.GameScenes.GAME_MENU;
				break;
			case GamesEvent.GameEvents.TO_CHECK_ACCOUNT:
				state.currentState = GamesEvent.GameStates.GAME_MENU_ACCOUNT;
				state.currentScene = GamesEvent.GameScenes.GAME_MENU_ACCOUNT;
				break;			
			case GamesEvent.GameEvents.RETURN_TO_BASE_GAME_FROM_GAME_MENU:
				state.currentState = GamesEvent.GameStates.GAME_IDLE;
				state.currentScene = GamesEvent.GameScenes.BASE_GAME;
				break;
			case GamesEvent.GameEvents.SHOW_WIN_LINE:
				// In the base game a finished win line returns to idle. Elsewhere it stops at
				// SHOW_WIN_DONE so the scene can continue its own flow.
				if (state.currentScene == GamesEvent.GameScenes.BASE_GAME)
				{
					state.currentState = GamesEvent.GameStates.GAME_IDLE;
				}
				else
				{
					state.currentState = GamesEvent.GameStates.SHOW_WIN_DONE;
				}
				break;
			case GamesEvent.GameEvents.REELS_START_ROLL:
				state.currentState = GamesEvent.GameStates.REEL_ROLLING;
				break;
			case GamesEvent.GameEvents.ALL_REELS_DONE:
				state.currentState = GamesEvent.GameStates.ALL_REEL_STOPED;
				break;
			case GamesEvent.GameEvents.SHOW_ALL_WIN_LINES:
				state.currentState = GamesEvent.GameStates.SHOW_ALL_WIN_LINES;
				break;
			case GamesEvent.GameEvents.SHOW_ALL_WIN_LINES_DONE:
				state.currentState = GamesEvent.GameStates.SHOW_ALL_WIN_LINES_OVER;
				break;
			case GamesEvent.GameEvents.SHOW_WIN_LINE_BY_INDEX:
				state.currentState = GamesEvent.GameStates.SHOW_WIN_LINE;
				break;
			case GamesEvent.GameEvents.HIDE_ALL:
			case GamesEvent.GameEvents.HIDE_ALL_WIN_LINE:
				state.currentState = GamesEvent.GameStates.SHOW_WIN_DONE;
				break;
			case GamesEvent.GameEvents.CHANGE_DENOM:
				state.currentState = GamesEvent.GameStates.DENOM;
				break;			
			case GamesEvent.GameEvents.ON_HELP:
			case GamesEvent.GameEvents.TO_HELP:
				state.currentState = GamesEvent.GameStates.HELP;
				break;
			case GamesEvent.GameEvents.ON_GAMBLE:
				state.currentState = GamesEvent.GameStates.GAMBLE;
				state.currentScene = GamesEvent.GameScenes.GAMBLE;
				break;
			case GamesEvent.GameEvents.ON_FREE_SELECT:
				state.currentState = GamesEvent.GameStates.FREE_SELECT;
				state.currentScene = GamesEvent.GameScenes.FREE_GAME_SELECT;
				break;
			case GamesEvent.GameEvents.ON_FREE_GAME:
				state.currentState = GamesEvent.GameStates.FREE_GAME;
				state.currentScene = GamesEvent.GameScenes.FREE_GAME;
				break;
			//auto play
			case GamesEvent.GameEvents.AUTO_PLAY_WAIT_SPIN:
				state.currentState = GamesEvent.GameStates.AUTO_PLAY_WAIT_SPIN;
				break;
			case GamesEvent.GameEvents.ON_HISTORY:
				state.currentState = GamesEvent.GameStates.HISTORY;
				break;
			// These ON_*_GAME events change only the scene and keep the current state.
			case GamesEvent.GameEvents.ON_BASE_GAME:
				state.currentScene = GamesEvent.GameScenes.BASE_GAME;
				break;
			case GamesEvent.GameEvents.ON_FREE_SELECT_GAME:
				state.currentScene = GamesEvent.GameScenes.FREE_GAME_SELECT;
				break;
			case GamesEvent.GameEvents.ON_FREE_GAME_GAME:
				state.currentScene = GamesEvent.GameScenes.FREE_GAME;
				break;
			case GamesEvent.GameEvents.ON_GAMBLE_GAME:
				state.currentScene = GamesEvent.GameScenes.GAMBLE;
				break;
			// Both a machine lock request and a server lock put the game in LOCK. Only
			// SERVER_UNLOCK returns it to idle.
			case GamesEvent.GameEvents.MACHINE_WANT_LOCK:
				state.currentState = GamesEvent.GameStates.LOCK;
				break;
			case GamesEvent.GameEvents.SERVER_LOCK:
				state.currentState = GamesEvent.GameStates.LOCK;
				break;
			case GamesEvent.GameEvents.SERVER_UNLOCK:
				state.currentState = GamesEvent.GameStates.GAME_IDLE;
				break;
			case GamesEvent.GameEvents.ON_HAND_PAY:
				state.currentState = GamesEvent.GameStates.HAND_PAY;
				break;
			case GamesEvent.GameEvents.HAND_PAY_CLOSE:
				state.currentState = GamesEvent.GameStates.GAME_IDLE;
				// Closing hand pay also releases the attendant key-out state, so the next key-out
				// starts clean.
				state.AttendantKeyOutState = GamesEvent.AttendantKeyOutState.RELEASED;
				break;
			case GamesEvent.GameEvents.ON_ATTENDENT_KEYOUT_TO_SWITCH:
				state.currentState = GamesEvent.GameStates.CASH_OVER;
				break;
			case GamesEvent.GameEvents.TO_HELP_TAKE_DEMO:
				state.currentState = GamesEvent.GameStates.GAME_IDLE;
				state.AttendantKeyOutState = GamesEvent.AttendantKeyOutState.RELEASED;                              
				break;
			case GamesEvent.GameEvents.ON_JACKPOT:
				state.currentState = GamesEvent.GameStates.JACKPOT;
				break;
		}
	}
}
