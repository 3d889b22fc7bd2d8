/*
 * Mediator bound to a setting-row button view. It takes the context dispatcher, platform service
 * and view by injection but subscribes to nothing. The view's clicks go out on the context
 * dispatcher, where the canvas mediator handles them.
 */
using Platform;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;
using static GamesEvent;
using strange.extensions.context.api;
using static FunctionSettingButtonEvent;

public class newFunctionSettingBtnMediator : EventMediator {
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher contextDispatcher  { get; set; }
    [Inject]
    public IPlatFormService platForm { get; set; }
    [Inject]
    public newFunctionSettingBtnView view{ get; set; }

    infFunctionSetting m_FunctionSetting;
    public override void OnRegister()
    {
    }

    public void onViewIsClick()
    {
    }

    ~newFunctionSettingBtnMediator()
    {
        Debug.Log("~newFunctionSettingBtnMediator");
    }
}
