/*
 * Groups the enums that name the game's states, scenes and events: attendant key, auto play and
 * big win states, camera, draw and free select events, gamble phases, the main game event list,
 * scenes, flow states, help, history, menu and recovery events. The class has no members besides
 * these enums. Values follow declaration order, so where one is stored or compared as an int,
 * reordering members changes what saved numbers mean.
 */
using UnityEngine;

public class GamesEvent
{
    public enum AttendantKeyOutState
    {
        RELEASED,
        PRESSED,
    }

    public enum AutoPlayStates
    {
        AUTO_PLAY_OFF,
        AUTO_PLAY_ON,
    }

    public enum BigwinStates
    {
        BIG_WIN_OFF,
        BIG_WIN_ON,
    }

    public enum CemaeraEvents
    {
        MAIN_CEMARA_INIT_DONE,
        FREE_MAIN_CEMARA_INIT_DONE,
        DRAW_CEMARA_MOVE_DONE,
    }

    public enum DrawEvents
    {
        DRAW_FLY_DONE,

        ON_INGOT_CLICK,
        ON_INGOT_SELECTED,
        ON_COIN_SELECTED,

        SHOW_INGOT_SELECTED,
        SHOW_COIN_SELECTED,
    }

    public enum FreeSelectEvents
    {
        INIT,
        INGOT_SELECTED,
        COIN_SELECTED,
    }

    /// <summary>
    /// SaveGambleRecoveryCommand compares a saved gambleState int against (int)INIT, so INIT has to
    /// keep value 0 for stored gamble data to read the same.
    /// </summary>
    public enum GambleEvents
    {
        INIT,
        GAMBLEING,
        SHOW_RESULT,
    }

    /// <summary>
    /// Main event keys for game flow, covering spin and reel stop, win display, credit and bet
    /// changes, free games, gamble, jackpot, scene changes, recovery, locks and adding or washing
    /// credit.
    /// </summary>
    public enum GameEvents
    {
        INIT_DONE,
        GET_BUNDLE,
        GET_IOS_DATA,
        ON_BASE_GAME,
        ON_FREE_GAME,
        ON_FREE_RECOVERY_INIT_OBJ_DONE,
        CHECK_SPIN,
        SPIN,
        TEST_MEMORY,
        CAN_NOT_SPIN,
        STOP_ALL_REEL,
        GET_RNG_STOP_ALL_REEL,
        ON_ALL_REEL_IS_STOPED,
        NOT_WIN,
        CHECK_TAKE_WIN,
        TAKE_WIN,
        AFTER_TAKE_WIN_OVER,
        CHANGE_CREDIT,
        CREDIT_ON_PLUS,
        MAX_BET,
        CHANGE_BET,
        CHANGE_LINE,
        CHANGE_DENOM,
        SHOW_SYMBOL_MASK,
        SHOW_BIG_WIN,
        CHANGE_FREE_SELECT,
        FREE_RETRIGGER,
        ADD_RETRIGGER_TIMES,
        ADD_RETRIGGER_TIMES_DONE,
        CHANGE_FREE,
        INTO_FREE_GAME,
        START_PLAY_FREE_GAME,
        PLAY_ONE_FREE_GAME,
        FREE_GAME_COMPLETED,
        RETURN_TO_BASE_GAME,
        RETURN_TO_BASE_GAME_FROM_GAMBLE,
        START_LISTENER_SHOW_WIN_DONE,
        SHOW_WIN_CREDIT_OVER,
        SHOW_ALL_WIN_LINES,
        SHOW_ALL_WIN_LINES_OVER,
        SHOW_WIN_LINE_OVER,
        SHOW_WIN_DONE,
        CANCEL_SHOW_WIN,
        CHANGE_TO_DENOM,
        CHANGE_TO_GAMBLE,
        GAMBLE_BACKGROUND_INIT_DONE,
        CREATE_HELP,
        CHANGE_TO_HELP,
        RETURN_TO_BASE_GAME_FROM_HELP,
        START_PLAY_GAMBLE,
        RECOVERY_START_PLAY_GAMBLE,
        ON_GET_GAMBLE_POKER,
        ON_GET_GAMBLE_RESULT,
        ON_GET_GAMBLE_WIN_RESULT,
        ON_GET_JP_POOL,
        ON_GET_HIT_JP,
        ON_GET_JP_BROCAST,
        SHOW_HIT_JP,
        SHOW_HIT_JP_DONE,
        SHOW_HIT_JP_DONE_CHANGE_STATE,
        CHANGE_POKER_COLOR,
        POKER_OPENED,
        FIRST_TIME_TO_GAME_MENU_SCENE,
        TO_GAME_MENU_SCENE,
        CHANGE_AUTO_SWITCH,
        CHANGE_AUTO_SWITCH_ON_OFF,
        AUTO_WAIT_NEXT,
        ON_DESTROY,
        ON_HISTORY_MODE,
        INIT_RECOVERY_DADA,
        RECOVERY_TO_BASE,
        RECOVERY_TO_FREE_SELECT,
        RECOVERY_TO_FREE,
        RECOVERY_TO_GAMBLE,
        RECOVERY_TAKE_RNG,
        LOCK,
        SERVER_LOCK,
        SERVER_LOCK_CLOSE,
        CASH_OVER,
        CASH_OVER_CLOSE,
        HAND_PAY,
        HAND_PAY_CLOSE,
        PROGRAM_DESTROY,
        TO_CHECK_ACCOUNT,
        ADD_PLAYER_CREDIT,
        WASH_PLAYER_CREDIT,
        START_WASH_PLAYER_CREDIT,
        RETURN_TO_BASE_GAME_FROM_GAME_MENU,
    }

    /// <summary>
    /// Scenes share some names with GameStates, such as GAMBLE and FREE_GAME, but are a separate
    /// type with their own numbering; GAMBLE is 4 here and 2 in GameStates.
    /// </summary>
    public enum GameScenes
    {
        INIT,
        BASE_GAME,
        FREE_GAME_SELECT,
        FREE_GAME,
        GAMBLE,
        GAME_MENU,
        GAME_MENU_ACCOUNT,
    }

    public enum GameSelectState
    {
        Multiplier,
        Times
    }

    /// <summary>
    /// GameState.currentState holds one of these; states run from idle through reel rolling and win
    /// line display, with menu, lock, hand pay, cash over, jackpot and wash as states of their own.
    /// </summary>
    public enum GameStates
    {
        GAME_IDLE,
        DENOM,
        GAMBLE,
        HELP,
        FREE_SELECT,
        FREE_GAME,
        REEL_ROLLING,
        ALL_REEL_STOPED,
        WAIT_SHOW_WIN_LINE,
        AUTO_PLAY_WAIT_SPIN,
        SHOW_ALL_WIN_LINES,
        SHOW_ALL_WIN_LINES_OVER,
        SHOW_WIN_LINE,
        SHOW_WIN_DONE,
        HISTORY,
        LOCK,
        GAME_MENU,
        GAME_MENU_ACCOUNT,
        HAND_PAY,
        CASH_OVER,
        JACKPOT,
        // Read by RightMsgMediator and the auto-spin test mediators; nothing sets them.
        NO_FIVE_SYMBOL_IN_SCREEN,
        WASH
    }

    public enum HelpEvents
    {
        SHOW_BASE_PAY_TABLE,
        HIDE_BASE_PAY_TABLE,
        SHOW_GAMBLE_LIMIT,
        HIDE_GAMBLE_LIMIT,
    }

    public enum HistoryEvents
    {
        NEXT,
        PREVIOUS,
        RECOVERY_GET_HISTORY_DATA,
    }

    public enum MenuEvents
    {
        OPEN_MENU,
        CLOSE_MENU,
    }

    /// <summary>
    /// Each names a save point for recovery data: base game, gamble back to base, free select, free
    /// game and gamble.
    /// </summary>
    public enum RecoveryEvents
    {
        SAVE_BASE_DATA,
        SAVE_GAMBLE_BACK_BASE_DATA,
        SAVE_FREE_SELECT_DATA,
        SAVE_FREE_DATA,
        SAVE_GAMBLE_DATA,
    }
}
