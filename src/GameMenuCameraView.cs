/*
 * On destruction dispatches ON_DESTROY on its injected dispatcher, which GameMenuCameraMediator
 * uses to unsubscribe.
 */
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;

public class GameMenuCameraView : View
{
    [Inject]
    public IEventDispatcher dispatcher { get; set; }
    void OnDestroy()
    {
        dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
    }
}
