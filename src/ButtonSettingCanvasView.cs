/*
 * View for the button settings canvas; it only logs on destruction and from its finalizer, and
 * dispatches nothing.
 */
using UnityEngine;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;


public class ButtonSettingCanvasView : View
{
    [Inject]
    public IEventDispatcher dispatcher { get; set; }

    ~ButtonSettingCanvasView()
    {
        Debug.Log("~ButtonSettingCanvasView");
    }

    void OnDestroy()
    {
        Debug.Log("ButtonSettingCanvasView OnDestory");
    }
}
