/*
 * Event keys for the settings menu. LoadSceneCommand casts evt.type to GameMenuEvents and turns
 * most values into a scene load.
 */
using UnityEngine;



using strange.extensions.dispatcher.eventdispatcher.api;

using strange.extensions.dispatcher.eventdispatcher.impl;
	



public class GameMenuEvent
{
	
	
	
	public enum GameMenuEvents 
	{
		/// <summary>
		/// LoadSceneCommand has no case for this value, so it falls to the default and loads
		/// nothing.
		/// </summary>
		SET_PLAT_FORM_DLL_OBJ,
		LOAD_MAIN_MENU_SCENE,
		LOAD_RECORDS_SETTING_SCENE,
		LOAD_COIN_SETTING_SCENE,
		LOAD_FUNCTION_SETTING_SCENE,
		LOAD_PASSWORD_SETTING_SCENE,
		LOAD_INIT_MACHINE_SCENE,
		LOAD_BALANCE_EVENT_LIST_SCENE,
		LOAD_EVENT_LIST_SCENE,
		LOAD_TESTING_BUTTON_SCENE,
		LOAD_TESTING_SOUND_SCENE,
		LOAD_TESTING_SCREEN_SCENE,
		LOAD_TESTING_SCENE,
		LOAD_CLEAR_AUDIT_RECORDS_SCENE,
		LOAD_GAME_HISTORY,
		LOAS_ACCOUNTING_SYSTEM_SETTING_SCENE,
		LOAD_NEW_FUNCTION_SETTING_SCENE
	}
}
