/*
 * Mediator for the submit button; registering it adds no listeners.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

public class AccountingIPBtnSubmitMediator : EventMediator 
{
	[Inject]
	public AccountingIPBtnSubmitView view{get;set;}

    public override void OnRegister()
    {
   
    }
   
}
