/*
 * Mediator bound to FunctionSettingBtnView, holding an injected context dispatcher, the platform
 * service and the view. Its registration and click methods are empty, so the button's dispatch
 * goes straight from the view to the context dispatcher.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;

using UnityEngine;

using Platform;

public class FunctionSettingBtnMediator : EventMediator 
{
	#region Strage注入
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher contextDispatcher { get; set; }
	
	[Inject]
	public IPlatFormService platForm{get;set;}
	
	[Inject]
	public FunctionSettingBtnView view { get; set; }
	#endregion

	private infFunctionSetting m_FunctionSetting;
	
	public override void OnRegister()
	{
	}

    public void onViewIsClick()
    {    		
    }
	~FunctionSettingBtnMediator()
	{
		Debug.Log("~FunctionSettingBtnMediator");
	}	
}
