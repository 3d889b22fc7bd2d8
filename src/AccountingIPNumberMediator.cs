/*
 * Mediator for a keypad key; registering it adds no listeners.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

public class AccountingIPNumberMediator : EventMediator 
{
	[Inject]
	public AccountingIPNumberView view{get;set;}
	
	public override void OnRegister()
	{
	}
}
