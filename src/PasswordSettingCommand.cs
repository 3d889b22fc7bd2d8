/*
 * Turns password-screen button clicks into key-in mode changes. Only CLICK_BUTTON events reach the
 * switch, and evt.data must be the clicked button's name string. Each of the four password buttons
 * moves currentState from NORMAL to its key-in mode and dispatches the matching key-in event, but
 * only when waitThreadOutState is false. InitializeMachine instead requires a successful admin
 * login and then requests the init-machine scene.
 */
using UnityEngine;

using System;



using strange.extensions.command.impl;

using strange.extensions.context.api;

using strange.extensions.dispatcher.eventdispatcher.api;

public class PasswordSettingCommand : EventCommand
{
	
	/// <summary>
	/// Events are dispatched on the context-wide dispatcher, not a local one.
	/// </summary>
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	
	public IEventDispatcher contextdispatcher { get; set; }
	
    [Inject]
    public IMenuPasswordSettingState state{get;set;}

	public override void Execute ()
	{
		
		// Equals on a boxed enum matches only this enum type and value; any other event skips the
		// switch but still reaches the final log.
		if(evt.type.Equals(PasswordSettingButtonEvent.ButtonEvents.CLICK_BUTTON))
		{
			// The cast throws if evt.data is not a string; a null string matches no case and falls
			// to the default.
			switch ((string)evt.data) 
			{
			case "AdministratorOriginalPassword":
			{
					
				// currentState is set before the dispatch, so a second click while in a key-in
				// mode fails the NORMAL check and does nothing.
				if(state.currentState == (int)PasswordSettingButtonEvent.PasswordStates.NORMAL && !state.waitThreadOutState)
				{
				
					state.currentState = (int)PasswordSettingButtonEvent.PasswordStates.ADMIN_ORG_KEYIN;
					
					contextdispatcher.Dispatch(PasswordSettingButtonEvent.ButtonEvents.CLICK_BUTTON_ADMIN_ORG_KEYIN);
                        Debug.Log("AdministratorOriginalPassword Execute");
				}
				
				break;
			}
			case "AdministratorChangPassword":
			{
					if(state.currentState == (int)PasswordSettingButtonEvent.PasswordStates.NORMAL && !state.waitThreadOutState)
				{
					state.currentState = (int)PasswordSettingButtonEvent.PasswordStates.ADMIN_CHANG_KEYIN;
					
					contextdispatcher.Dispatch(PasswordSettingButtonEvent.ButtonEvents.CLICK_BUTTON_ADMIN_CHANGE_KEYIN);
					Debug.Log ("AdministratorChangPassword Execute");
				}
				
				break;
			}
			case "UserOriginalPassword":
			{
				if(state.currentState == (int)PasswordSettingButtonEvent.PasswordStates.NORMAL && !state.waitThreadOutState)
				{
					state.currentState = (int)PasswordSettingButtonEvent.PasswordStates.USER_ORG_KEYIN;
					
					contextdispatcher.Dispatch(PasswordSettingButtonEvent.ButtonEvents.CLICK_BUTTON_USER_ORG_KEYIN);
					Debug.Log ("UserOriginalPassword Execute");
				}
				
				break;
			}
			case "UserChangePassword":
			{
				if(state.currentState == (int)PasswordSettingButtonEvent.PasswordStates.NORMAL && !state.waitThreadOutState)
				{
					state.currentState = (int)PasswordSettingButtonEvent.PasswordStates.USER_CHANG_KEYIN;
					
					contextdispatcher.Dispatch(PasswordSettingButtonEvent.ButtonEvents.CLICK_BUTTON_USER_CHANGE_KEYIN);
					Debug.Log ("UserChangePassword Execute");
				}
				
				break;
			}
			// Uses the same guard as the password buttons but only logs; no state change or
			// dispatch.
			case "IsUsePasswordToSpecificPages":
			{
					if(state.currentState == (int)PasswordSettingButtonEvent.PasswordStates.NORMAL && !state.waitThreadOutState)
				{
					
					Debug.Log ("IsUsePasswordToSpecificPages Execute");
				}
				
				break;
			}
			case "InitializeMachine":
			{
					// Ignores currentState and checks isAdminSuccessLogin instead, so it can run
					// in any key-in mode.
					if( state.isAdminSuccessLogin && !state.waitThreadOutState)
				{
						// LoadSceneCommand maps this key to the _0_5_InitMachine scene.
						contextdispatcher.Dispatch(GameMenuEvent.GameMenuEvents.LOAD_INIT_MACHINE_SCENE);
				}
				
				break;
			}
			default:
			{
				break;
			}
				
			}
			
		}
		
			// Logged for every event, whether or not it was a click.
			Debug.Log ("PasswordSettingCommand Execute");
	}
}
