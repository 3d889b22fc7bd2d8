/*
 * Back button for the initialise screen: a click loads the password-setting scene through the
 * context dispatcher, but only while the RAM clear is neither finished nor counting down.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

public class ReturnAdminBtnView : View  {
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher contextdispatcher {get;set;}
	[Inject]
	public IInitMachineState InitState {get; set;}
	public void isOnClick ()
	{
		if ((InitState.RAMClearDone != true) && (InitState.waitThreadOutState != true)) {
			contextdispatcher.Dispatch (GameMenuEvent.GameMenuEvents.LOAD_PASSWORD_SETTING_SCENE, name);
		}
	}
}
