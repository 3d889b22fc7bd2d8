/*
 * Event keys for the password screen. PasswordStates ordinals 0 to 4 are the int values stored in
 * the password state's currentState.
 */
using UnityEngine;




using strange.extensions.dispatcher.eventdispatcher.api;

using strange.extensions.dispatcher.eventdispatcher.impl;


public class PasswordSettingButtonEvent
{
	public enum ButtonEvents {
		CLICK_FUNCTION_SCENE,
		CLICK_BUTTON,
		CLICK_BUTTON_ADMIN_ORG_KEYIN,
		CLICK_BUTTON_ADMIN_CHANGE_KEYIN,
		CLICK_BUTTON_USER_ORG_KEYIN,
		CLICK_BUTTON_USER_CHANGE_KEYIN
	};
	
	public enum FunButtonEvents{
		CLICK_FUNCTION_BUTTON
	};
	
	public enum PasswordStates
	{
		NORMAL,
		ADMIN_ORG_KEYIN,
		ADMIN_CHANG_KEYIN,
		USER_ORG_KEYIN,
		USER_CHANG_KEYIN
	}
}
