/*
 * Mediator paired with PasswordSettingBtnView; registration subscribes to nothing, so clicks are
 * dispatched from the view itself.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using strange.extensions.mediation.impl;

public class PasswordSettingBtnMediator : EventMediator {

	[Inject]
	public PasswordSettingBtnView view {get;set;}

	public override void OnRegister ()
	{
	}

}
