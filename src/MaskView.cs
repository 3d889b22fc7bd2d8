/*
 * Reports its destruction on its injected dispatcher so that MaskMediator unregisters.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

public class MaskView : View {
    [Inject]
    public strange.extensions.dispatcher.eventdispatcher.api.IEventDispatcher dispatcher
    {
        get;
        set;
    }

    void OnDestroy()
    {
        dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
    }
}
