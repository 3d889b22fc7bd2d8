/*
 * Declares the button and input event keys, grouped by control: keys, voice, bet and language
 * changes, reel touch, red or black selection, denomination, auto play, spin, gamble, demo, help,
 * and credit and history actions. The class holds nothing but the nested enum.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using strange.extensions.pool.api;

public class ButtonEvent
{
    /// <summary>
    /// Values are numbered by declaration order, so inserting a member renumbers every later one.
    /// </summary>
    public enum ButtonEvents
    {
        KEY_SPEC,
        KEY_BET,
        KEY_HELP,
        KEY_M,
        KEY_D,
        KEY_G,
        KEY_A,
        KEY_MAX_BET,

        CHANG_VOICE,
        CHANG_BET,
        CHANG_BET_CUT,
        CHANG_LANGUAGE,

        ON_REEL_TOUCH,

        KEY_SELECT_RED,
        KEY_SELECT_BLACK,

        DENOM_BUTTON_CLICKED,
        DENOM_BUTTON_ON_CLICK,
        DENOM_BUTTON_ON_SELECT,
        DENOM_BUTTON_ON_OVER,
        DENOM_BUTTON_ON_EXIT,

        AUTO_BUTTON_ON_CLICK,
        AUTO_BUTTON_ON_SELECT,
        AUTO_BUTTON_ON_OVER,
        AUTO_BUTTON_ON_EXIT,
        AUTO_PLAY_ON_OFF,

        SPIN_BUTTON_ON_CLICK,

        BASE_GAME_GAMBLE_BUTTON_ON_CLICK,

        GAMBLE_BUTTON_ON_CLICK,
        GAMBLE_BUTTON_ON_OVER,
        GAMBLE_BUTTON_ON_EXIT,
        GAMBLE_ON_SELECT,

        DEMO_ON,
        DEMO_BTN_CLICK,
        DEMO_BTN_SELECTED,
        DEMO_BTN_OVER,
        DEMO_BTN_EXIT,

        HELP_BUTTON_CLICKED,
        HELP_NEXT,
        HELP_PREVIOUS,
        HELP_BTN_EXIT,

        ADD_CREDIT,
        WASH_CREDIT,
        OPEN_HISTORY_MODE,
    }
}
