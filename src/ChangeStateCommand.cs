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
			case GamesEvent.GameEvents.RETURN_TO_BASE_GAME:
			case GamesEvent.GameEvents.RETURN_TO_BASE_GAME_FROM_GAMBLE:
			case GamesEvent.GameEvents.RETURN_TO_BASE_GAME_FROM_HELP:
			// Init and every return to the base game (from free game, gamble, help or meters)
			// leave the base game idle.
			case GamesEvent.GameEvents.INIT_DONE:
				state.currentState = GamesEvent.GameStates.GAME_IDLE;
				state.currentScene = GamesEvent.GameScenes.BASE_GAME;
				break;
			case GamesEvent.GameEvents.TO_GAME_MENU_SCENE:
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
			case GamesEvent.GameEvents.NOT_WIN:
				// In the base game a round without a win returns to idle. Elsewhere it stops at
				// SHOW_WIN_DONE so the scene can continue its own flow (the free-complete board
				// returns to the base game only in SHOW_WIN_DONE).
				if (state.currentScene == GamesEvent.GameScenes.BASE_GAME)
				{
					state.currentState = GamesEvent.GameStates.GAME_IDLE;
				}
				else
				{
					state.currentState = GamesEvent.GameStates.SHOW_WIN_DONE;
				}
				break;
			case GamesEvent.GameEvents.SPIN:
				state.currentState = GamesEvent.GameStates.REEL_ROLLING;
				break;
			case GamesEvent.GameEvents.ON_ALL_REEL_IS_STOPED:
				state.currentState = GamesEvent.GameStates.ALL_REEL_STOPED;
				break;
			case GamesEvent.GameEvents.SHOW_ALL_WIN_LINES:
				state.currentState = GamesEvent.GameStates.SHOW_ALL_WIN_LINES;
				break;
			case GamesEvent.GameEvents.SHOW_ALL_WIN_LINES_OVER:
				state.currentState = GamesEvent.GameStates.SHOW_ALL_WIN_LINES_OVER;
				break;
			case GamesEvent.GameEvents.START_LISTENER_SHOW_WIN_DONE:
				state.currentState = GamesEvent.GameStates.SHOW_WIN_LINE;
				break;
			case GamesEvent.GameEvents.SHOW_WIN_DONE:
			case GamesEvent.GameEvents.CANCEL_SHOW_WIN:
				state.currentState = GamesEvent.GameStates.SHOW_WIN_DONE;
				break;
			case GamesEvent.GameEvents.CHANGE_TO_DENOM:
				state.currentState = GamesEvent.GameStates.DENOM;
				break;			
			// Paying the win, closing the denomination screen and adding a jackpot to credit
			// end in idle.
			case GamesEvent.GameEvents.TAKE_WIN:
			case GamesEvent.GameEvents.CHANGE_DENOM:
			case GamesEvent.GameEvents.SHOW_HIT_JP_DONE_CHANGE_STATE:
				state.currentState = GamesEvent.GameStates.GAME_IDLE;
				break;
			case GamesEvent.GameEvents.CREATE_HELP:
			case GamesEvent.GameEvents.CHANGE_TO_HELP:
				state.currentState = GamesEvent.GameStates.HELP;
				break;
			case GamesEvent.GameEvents.CHANGE_TO_GAMBLE:
			case GamesEvent.GameEvents.RECOVERY_TO_GAMBLE:
				state.currentState = GamesEvent.GameStates.GAMBLE;
				state.currentScene = GamesEvent.GameScenes.GAMBLE;
				break;
			case GamesEvent.GameEvents.CHANGE_FREE_SELECT:
			case GamesEvent.GameEvents.RECOVERY_TO_FREE_SELECT:
				state.currentState = GamesEvent.GameStates.FREE_SELECT;
				state.currentScene = GamesEvent.GameScenes.FREE_GAME_SELECT;
				break;
			case GamesEvent.GameEvents.CHANGE_FREE:
			case GamesEvent.GameEvents.RECOVERY_TO_FREE:
				state.currentState = GamesEvent.GameStates.FREE_GAME;
				state.currentScene = GamesEvent.GameScenes.FREE_GAME;
				break;
			//auto play
			case GamesEvent.GameEvents.AUTO_WAIT_NEXT:
				state.currentState = GamesEvent.GameStates.AUTO_PLAY_WAIT_SPIN;
				break;
			// ON_HISTORY_MODE is not bound to this command (nothing dispatches it).
			case GamesEvent.GameEvents.ON_HISTORY_MODE:
				state.currentState = GamesEvent.GameStates.HISTORY;
				break;
			// Recovery into the base game changes only the scene and keeps the state that
			// InitRecoveryDataCommand restored.
			case GamesEvent.GameEvents.RECOVERY_TO_BASE:
				state.currentScene = GamesEvent.GameScenes.BASE_GAME;
				break;
			// Both a machine (error) lock and a server lock put the game in LOCK. Only
			// SERVER_LOCK_CLOSE returns it to idle.
			case GamesEvent.GameEvents.LOCK:
				state.currentState = GamesEvent.GameStates.LOCK;
				break;
			case GamesEvent.GameEvents.SERVER_LOCK:
				state.currentState = GamesEvent.GameStates.LOCK;
				break;
			case GamesEvent.GameEvents.SERVER_LOCK_CLOSE:
				state.currentState = GamesEvent.GameStates.GAME_IDLE;
				break;
			case GamesEvent.GameEvents.HAND_PAY:
				state.currentState = GamesEvent.GameStates.HAND_PAY;
				break;
			case GamesEvent.GameEvents.HAND_PAY_CLOSE:
				state.currentState = GamesEvent.GameStates.GAME_IDLE;
				// Closing hand pay also releases the attendant key-out state, so the next key-out
				// starts clean.
				state.AttendantKeyOutState = GamesEvent.AttendantKeyOutState.RELEASED;
				break;
			case GamesEvent.GameEvents.CASH_OVER:
				state.currentState = GamesEvent.GameStates.CASH_OVER;
				break;
			// Closing cash over releases the attendant key-out state as well.
			case GamesEvent.GameEvents.CASH_OVER_CLOSE:
				state.currentState = GamesEvent.GameStates.GAME_IDLE;
				state.AttendantKeyOutState = GamesEvent.AttendantKeyOutState.RELEASED;                              
				break;
			case GamesEvent.GameEvents.SHOW_HIT_JP:
				state.currentState = GamesEvent.GameStates.JACKPOT;
				break;
		}
	}
}
