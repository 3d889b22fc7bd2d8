/*
 * Setting-row button view. On click it dispatches ButtonEvents.CLICK_FUNCTION_SCENE on the context
 * dispatcher, with its GameObject name as payload, and the canvas mediator matches that name to a
 * setting.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.mediation.impl;
using static FunctionSettingButtonEvent;
using strange.extensions.dispatcher.eventdispatcher.api;

public class newFunctionSettingBtnView : View
{

    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher dispatcher { get; set; }
    ~newFunctionSettingBtnView()
    {
        Debug.Log("~FunctionSettingBtnView");
    }

    public void isOnClick()
    {
        dispatcher.Dispatch(ButtonEvents.CLICK_FUNCTION_SCENE, name);
    }
}
