/*
 * Event keys for the new function-setting screen: save, item selection, buttons, number pad and
 * denomination selection.
 */
using UnityEngine;



using strange.extensions.dispatcher.eventdispatcher.api;

using strange.extensions.dispatcher.eventdispatcher.impl;
	

public class newFunctionSettingEvent
{
	public enum SaveEvent
	{
		
		SAVE_DENOM_SELECTION,
		
	}
	
	public enum itemEvent
	{
		IP_ITEM_SELECTED,
	}
	
	/// <summary>
	/// Begins with CLEAR, CONFIRM and USE_SYSTEM, so names shared with FunctionSettingButtonEvent
	/// sit three ordinals higher here: CLICK_BUTTON is 4 here but 1 there.
	/// </summary>
	public enum ButtonEvent
	{
		CLEAR,
		CONFIRM,
		USE_SYSTEM,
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
	}
	
	/// <summary>
	/// Digits come as a single NUMBER key rather than one key per digit as in
	/// AccountingSystemEvent.NumEvent.
	/// </summary>
	public enum NumEvent
	{
		NUMBER,
		CONFIRM,
		CLEAR
	}
	
	public enum DenomSelectionEvent
	{
		CLICK,
		CONFIRM
	}
}
