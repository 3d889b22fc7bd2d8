/*
 * Root view of the setting screen. When Unity destroys it, it dispatches ON_DESTROY on its
 * injected dispatcher, and the canvas mediator runs its cleanup in response.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using static GamesEvent;

public class newFunctionSettingCanvasView : View {

    [Inject]
    public IEventDispatcher dispatcher { get; set; }
    void OnDestroy()
    {
        Debug.Log("newFunctionSettingCanvasView OnDestory");
        dispatcher.Dispatch(GameEvents.ON_DESTROY);
    }


    ~newFunctionSettingCanvasView() {
        Debug.Log("~newFunctionSettingCanvasView");
    }
}
