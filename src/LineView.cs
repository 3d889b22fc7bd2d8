/*
 * Forwards the end of a flicker play and the object's destruction as events on its injected
 * dispatcher, which LineMediator listens to.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

public class LineView : View {
    [Inject]
    public strange.extensions.dispatcher.eventdispatcher.api.IEventDispatcher dispatcher
    {
        get;
        set;
    }

    public void flickerDone()
    {
        dispatcher.Dispatch(LineEvent.LineEvents.FLICKER_ONCE);
    }

    void OnDestroy()
    {
        dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
    }
}
