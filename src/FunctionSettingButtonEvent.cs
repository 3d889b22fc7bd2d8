/*
 * Event keys for the function-setting screen buttons. newFunctionSettingEvent.ButtonEvent repeats
 * these names in a separate enum, so a value from one is not equal to the same-named value of the
 * other.
 */
using UnityEngine;




using strange.extensions.dispatcher.eventdispatcher.api;

using strange.extensions.dispatcher.eventdispatcher.impl;


public class FunctionSettingButtonEvent
{
	public enum ButtonEvents {
		CLICK_FUNCTION_SCENE,
		CLICK_BUTTON,
		CLICK_DOUBLE_UP_RTP_BTN,
		CLICK_GAME_RTP_BTN,
		CLICK_MAX_BET_PER_LINE_BTN,
		CLICK_MAX_CREDITS_BTN,
		CLICK_IS_OPEN_LINE_SELECTION_BTN,
		CLICK_SIGLE_LINE_BET,
		CLICK_SIGLE_LINE_MIN_BET,
		CLICK_IS_OPEN_DOUBLE_UP_GAME_BTN,
		CLICK_IS_DIRECT_DOUBLE_BTN,
		CLICK_MAX_DOUBLE_UP_CREDITS_BTN,
		CLICK_DEMO_SOUND_SWITCH_BTN,
		CLICK_COIN_WAY1_BTN,
		CLICK_ATTENDANT_KEY_IN
	};
}
