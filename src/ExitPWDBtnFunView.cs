/*
 * Function-button view that, when clicked, sends CLICK_FUNCTION_BUTTON with its GameObject name on
 * the context dispatcher, but only while the injected password-setting state reports
 * waitThreadOutState false.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;


public class ExitPWDBtnFunView : View  {
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher contextdispatcher {get;set;}
	[Inject]
	public IMenuPasswordSettingState state {get; set;}

	public void isOnClick ()
	{
		if (state.waitThreadOutState == false) {
			contextdispatcher.Dispatch (PasswordSettingButtonEvent.FunButtonEvents.CLICK_FUNCTION_BUTTON, name);
		}
	}
}
