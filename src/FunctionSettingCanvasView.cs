/*
 * View for the function-setting canvas with an injected dispatcher and log lines on destroy and
 * finalize. Unlike EventCanvasView, it dispatches no ON_DESTROY, and its mediator's OnRemove is
 * empty.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.context.api;
using strange.extensions.mediation.impl;

using UnityEngine;

//**********************************************************************
//**********************************************************************	
public class FunctionSettingCanvasView : View 
{
	//------------------------------------------------------------------------
	#region Strage注入
	
	[Inject]
	public IEventDispatcher dispatcher { get; set; }	
	#endregion	

	private void OnDestroy()
	{
		Debug.Log("FunctionSettingCanvasView OnDestory");
	}
	~FunctionSettingCanvasView()
	{
		Debug.Log("~FunctionSettingCanvasView");
	}	
	//------------------------------------------------------------------------
}
