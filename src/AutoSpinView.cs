/*
 * Gives the auto-spin mediators a dispatcher and raises ON_DESTROY on it when Unity destroys the
 * object, which triggers their cleanup.
 */
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class AutoSpinView : View
{
    [Inject]
    public IEventDispatcher dispatcher
    {
        get; set;
    }

    void OnDestroy()
    {
         dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
    }
}
