/*
 * Mediator for the clear button; registering it adds no listeners.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

public class AccountingIPBtnClearMediator : EventMediator 
{
	[Inject]
	public AccountingIPBtnClearView view{get;set;}

    public override void OnRegister()
    {
   
    }
   
}
