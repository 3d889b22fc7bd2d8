/*
 * View for the coin settings canvas; it only logs on destruction and from its finalizer, and
 * dispatches nothing.
 */
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;


public class CoinSettingCanvasView : View
{
    [Inject]
    public IEventDispatcher dispatcher { get; set; }

    ~CoinSettingCanvasView()
    {

        Debug.Log("~CoinSettingCanvasView");
    }

    void OnDestroy()
    {
        Debug.Log("CoinSettingCanvasView OnDestory");
    }
}
