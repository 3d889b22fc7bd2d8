/*
 * Canvas view whose local dispatcher announces ON_DESTROY, so its mediator removes its context
 * listeners.
 */
using static GamesEvent;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;

public class AccountingSystemSetingCanvasView : View
{
    [Inject]
    public IEventDispatcher dispatcher { get; set; }

    void OnDestroy()
    {
        dispatcher.Dispatch(GameEvents.ON_DESTROY);
    }
}
