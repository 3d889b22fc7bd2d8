/*
 * Strange IoC mediator that receives the injected ExitMetersBtnView and subscribes to nothing when
 * registered.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using strange.extensions.mediation.impl;

public class ExitMetersBtnMediator : EventMediator {

	[Inject]
	public ExitMetersBtnView view {get;set;}

	public override void OnRegister ()
	{
	}
}
