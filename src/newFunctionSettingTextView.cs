/*
 * A view that dispatches GameEvents.ON_DESTROY through its injected dispatcher when Unity destroys
 * it, and logs its name when it is finalized.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class newFunctionSettingTextView : View
{
	[Inject]
	public IEventDispatcher dispatcher{get;set;}
	~newFunctionSettingTextView()
	{
		Debug.Log("~newFunctionSettingTextView");
	}
	public void  OnDestroy()
	{
		dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
	}
	public void isOnClick()
	{
	}
}
