/*
 * Gives DemoMediator a dispatcher and raises ON_DESTROY on it when Unity destroys the object, so
 * the mediator unsubscribes.
 */
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class DemoView : View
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
