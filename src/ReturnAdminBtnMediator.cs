/*
 * Mediator bound to ReturnAdminBtnView; its OnRegister subscribes to nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using strange.extensions.mediation.impl;

public class ReturnAdminBtnMediator : EventMediator {

	[Inject]
	public ReturnAdminBtnView view {get;set;}

	public override void OnRegister ()
	{
	}

}
