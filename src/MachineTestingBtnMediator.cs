/*
 * Mediator holding an injected PasswordSettingBtnView; its OnRegister does nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using strange.extensions.mediation.impl;

public class MachineTestingBtnMediator : EventMediator {

	[Inject]
	public PasswordSettingBtnView view {get;set;}

	public override void OnRegister ()
	{
	}

}
