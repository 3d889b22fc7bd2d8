/*
 * Mediator for an IP input field; registering it adds no listeners.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

public class AccountingIPInputMediator : EventMediator 
{
	[Inject]
	public AccountingIPInputView view{get;set;}

    public override void OnRegister()
    {
   
    }
   
}
