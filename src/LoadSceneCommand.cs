/*
 * Maps a GameMenuEvents value to a scene name and loads it with Application.LoadLevel, which
 * replaces the currently loaded scene. The event type is logged before the switch.
 * LOAD_CLEAR_AUDIT_RECORDS_SCENE, LOAD_GAME_HISTORY and SET_PLAT_FORM_DLL_OBJ load nothing.
 */
using UnityEngine;

using strange.extensions.command.impl;

public class LoadSceneCommand : EventCommand
{

	public override void Execute ()
	{
		Debug.Log ("LoadSceneCommand Execute ,event.type=" + evt.type);
		
		switch ((GameMenuEvent.GameMenuEvents)evt.type) 
		{
		// Each name must match a scene included in the build, or LoadLevel loads nothing and logs
		// an error.
		case GameMenuEvent.GameMenuEvents.LOAD_MAIN_MENU_SCENE:
			{
				Application.LoadLevel("_0_0_SettingTestListMenu");
				break;
			}
		
		case GameMenuEvent.GameMenuEvents.LOAD_RECORDS_SETTING_SCENE:
			{
				Application.LoadLevel("_0_1_RecordsSetting");
				break;
			}

		case GameMenuEvent.GameMenuEvents.LOAD_COIN_SETTING_SCENE:
			{
				Application.LoadLevel("_0_2_CoinSetting");
				break;
			}
			
		
		case GameMenuEvent.GameMenuEvents.LOAD_FUNCTION_SETTING_SCENE:
			{
				Application.LoadLevel("_0_3_FunctionSetting");
				break;
			}
		
		case GameMenuEvent.GameMenuEvents.LOAD_PASSWORD_SETTING_SCENE:
			{
				Application.LoadLevel("_0_4_PasswordSetting");
				break;
			}
		
		case GameMenuEvent.GameMenuEvents.LOAD_INIT_MACHINE_SCENE:
			{
				Application.LoadLevel("_0_5_InitMachine");
				break;
			}
		
		case GameMenuEvent.GameMenuEvents.LOAD_BALANCE_EVENT_LIST_SCENE:
			{
				Application.LoadLevel("_0_6_1_BalanceEventList");
				break;
			}
			
		case GameMenuEvent.GameMenuEvents.LOAD_EVENT_LIST_SCENE:
			{
				Application.LoadLevel("_0_6_EventList");
				break;
			}
		case GameMenuEvent.GameMenuEvents.LOAD_TESTING_BUTTON_SCENE:
			{
				Application.LoadLevel("_0_7_1_ButtonTesting");
				break;
			}
		case GameMenuEvent.GameMenuEvents.LOAD_TESTING_SOUND_SCENE:
			{
				Application.LoadLevel("_0_7_2_SoundTesting");
				break;
			}
		case GameMenuEvent.GameMenuEvents.LOAD_TESTING_SCREEN_SCENE:
			{
				Application.LoadLevel("_0_7_3_ScreenTesting");
				break;
			}
		case GameMenuEvent.GameMenuEvents.LOAD_TESTING_SCENE:
			{
				Application.LoadLevel("_0_7_Testing");
				break;
			}
		
		// This key and LOAD_GAME_HISTORY break without loading, so the current scene stays.
		case GameMenuEvent.GameMenuEvents.LOAD_CLEAR_AUDIT_RECORDS_SCENE:
			{
				break;
			}
		
		case GameMenuEvent.GameMenuEvents.LOAD_GAME_HISTORY:
			{
				break;
			}
			
		// These last two cases load scenes named without the _0_ prefix.
		case GameMenuEvent.GameMenuEvents.LOAS_ACCOUNTING_SYSTEM_SETTING_SCENE:
			{
				Application.LoadLevel("AccountingSystemSetting");
				break;
			}
		
			
		case GameMenuEvent.GameMenuEvents.LOAD_NEW_FUNCTION_SETTING_SCENE:
			{
				Application.LoadLevel("FunctionSetting");
				break;
			}
			
		// Any value without a case, including SET_PLAT_FORM_DLL_OBJ, is ignored.
		default:
			{
				break;
			}
		}
	
	}
}
