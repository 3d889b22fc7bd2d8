using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using static GamesEvent;
using static IOButtonEvent;

/// <summary>
/// Turns a cabinet or keyboard press (evt.type the InputButtonEvents key, evt.data its ButtonStatus)
/// into the game event for the current scene and state, as the key legends say. The gamble,
/// free-select, menu and meters scenes read the buttons in their own mediators, so it does nothing
/// there.
/// </summary>
public class ButtonParseEventCommand : EventCommand
{
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher dispatcher { get; set; }

	[Inject]
	public IGameState state { get; set; }

	[Inject]
	public IGameData game { get; set; }

	[Inject]
	public IMathRNG rng { get; set; }

	public override void Execute()
	{
		// Only the press acts; the release of the same key is ignored.
		if ((ButtonStatus)evt.data != ButtonStatus.PRESSED)
		{
			return;
		}
		InputButtonEvents key = (InputButtonEvents)evt.type;
		GameStates now = state.currentState;
		bool baseGame = state.currentScene == GameScenes.BASE_GAME;
		if (!baseGame && state.currentScene != GameScenes.FREE_GAME)
		{
			return;
		}
		// While the reels roll, Spin stops them all, Stop1-5 stop one reel each (index 0-4) and
		// AutoPlay switches auto play off in the base game.
		if (now == GameStates.REEL_ROLLING)
		{
			if (key == InputButtonEvents.AutoPlay && baseGame && state.autoPlayState == AutoPlayStates.AUTO_PLAY_ON)
			{
				dispatcher.Dispatch(GameEvents.CHANGE_AUTO_SWITCH, false);
			}
			else if (key == InputButtonEvents.Spin)
			{
				dispatcher.Dispatch(GameEvents.STOP_ALL_REEL);
			}
			else if (key >= InputButtonEvents.StopFirstReel && key <= InputButtonEvents.StopFifthReel)
			{
				dispatcher.Dispatch(ButtonEvent.ButtonEvents.ON_REEL_TOUCH, key - InputButtonEvents.StopFirstReel);
			}
			return;
		}
		// Spin, take win or a click on the big win cuts the win count short (state SHOW_WIN_DONE).
		if (now == GameStates.SHOW_WIN_LINE && (key == InputButtonEvents.Spin || key == InputButtonEvents.StopSecondReel || key == InputButtonEvents.BigWinOff))
		{
			dispatcher.Dispatch(GameEvents.CANCEL_SHOW_WIN);
			return;
		}
		if (!baseGame)
		{
			// The free-game board starts the free spins, or returns to the base game at the end.
			if (key == InputButtonEvents.Spin)
			{
				dispatcher.Dispatch(GameEvents.START_PLAY_FREE_GAME);
			}
			return;
		}
		bool idle = now == GameStates.GAME_IDLE;
		// SHOW_WIN_DONE: the win is still unpaid; Spin and max bet take it first.
		bool idleOrWon = idle || now == GameStates.SHOW_WIN_DONE;
		switch (key)
		{
			case InputButtonEvents.Spin:
				if (idleOrWon) dispatcher.Dispatch(GameEvents.CHECK_SPIN);
				break;
			case InputButtonEvents.MaximumBet:
				if (idleOrWon) dispatcher.Dispatch(GameEvents.MAX_BET);
				break;
			case InputButtonEvents.StopFirstReel:
				if (idle) dispatcher.Dispatch(ButtonEvent.ButtonEvents.CHANG_BET_CUT);
				break;
			case InputButtonEvents.StopSecondReel:
				if (idle) dispatcher.Dispatch(ButtonEvent.ButtonEvents.CHANG_BET);
				else if (now == GameStates.SHOW_WIN_DONE) dispatcher.Dispatch(GameEvents.CHECK_TAKE_WIN);
				break;
			case InputButtonEvents.StopFifthReel:
				// Double up, on the same terms as the gamble button is shown.
				if ((now == GameStates.SHOW_WIN_LINE || now == GameStates.SHOW_WIN_DONE) && !game.havePlayGamble && game.gambleMaxTimesLimit > 0 && rng.sumWinAmount < game.gambleWinLimit)
				{
					dispatcher.Dispatch(GameEvents.CHANGE_TO_GAMBLE);
				}
				break;
			case InputButtonEvents.AutoPlay:
				if (state.autoPlayState == AutoPlayStates.AUTO_PLAY_ON) dispatcher.Dispatch(GameEvents.CHANGE_AUTO_SWITCH, false);
				else if (idleOrWon) dispatcher.Dispatch(GameEvents.CHANGE_AUTO_SWITCH, true);
				break;
			case InputButtonEvents.Denom:
				if (idle)
				{
					dispatcher.Dispatch(ButtonEvent.ButtonEvents.DENOM_BUTTON_CLICKED);
					dispatcher.Dispatch(GameEvents.CHANGE_TO_DENOM);
				}
				break;
			case InputButtonEvents.Help:
				if (idle) dispatcher.Dispatch(GameEvents.CREATE_HELP);
				break;
			case InputButtonEvents.HelpExit:
				if (now == GameStates.HELP) dispatcher.Dispatch(GameEvents.RETURN_TO_BASE_GAME_FROM_HELP);
				break;
			case InputButtonEvents.AttendantKeyIn:
				// OpenCreditCommand itself keys in only in GAME_IDLE.
				dispatcher.Dispatch(GameEvents.ADD_PLAYER_CREDIT);
				break;
			case InputButtonEvents.AttendantKeyOut:
				// A wash also clears the cash-over and hand-pay boards.
				if (idle || now == GameStates.CASH_OVER || now == GameStates.HAND_PAY) dispatcher.Dispatch(GameEvents.WASH_PLAYER_CREDIT);
				break;
			case InputButtonEvents.Escape:
				// Toggles the in-game menu with the exit board.
				if (idle) dispatcher.Dispatch(MenuEvents.OPEN_MENU);
				break;
			// Leaving the base game: not while auto play runs, whose retained loop would spin on.
			case InputButtonEvents.SettingMenu:
				if (idle && state.autoPlayState == AutoPlayStates.AUTO_PLAY_OFF) dispatcher.Dispatch(GameEvents.TO_GAME_MENU_SCENE);
				break;
			case InputButtonEvents.CheckAccount:
				if (idle && state.autoPlayState == AutoPlayStates.AUTO_PLAY_OFF) dispatcher.Dispatch(GameEvents.TO_CHECK_ACCOUNT);
				break;
			// OpenHistory: there is no history browser (ON_HISTORY_MODE is bound to nothing and
			// nothing leaves GameStates.HISTORY), so the press is dropped.
		}
	}
}
