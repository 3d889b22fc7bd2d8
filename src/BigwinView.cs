/*
 * Forwards destruction as ON_DESTROY, and mouse-down on the big-win panel as SPIN_BUTTON_ON_CLICK,
 * to the mediator through the view's dispatcher.
 */
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using static GamesEvent;

public class BigwinView : View
{
    [Inject]
    public IEventDispatcher dispatcher { get; set; }

    void OnDestroy()
    {
        dispatcher.Dispatch(GameEvents.ON_DESTROY);
    }

    void OnMouseDown()
    {
        dispatcher.Dispatch(ButtonEvent.ButtonEvents.SPIN_BUTTON_ON_CLICK);
    }

}
