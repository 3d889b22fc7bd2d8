/*
 * Mediator for the password-setting text; it is injected with the context dispatcher, its view and
 * the platform service, and OnRegister subscribes to nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

public class PasswordSettingTextMediator : EventMediator {
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher contextDispatcher{ get; set; }

	[Inject]
	public PasswordSettingTextView view {get;set;}

	[Inject]
	public IPlatFormService platForm {get;set;}

	public override void OnRegister ()
	{
	}
}
