/*
 * Turns mouse-down into AUTO_BUTTON_ON_CLICK and destruction into ON_DESTROY on the view's own
 * dispatcher.
 */
using strange.extensions.mediation.impl;
using static GamesEvent;
using strange.extensions.dispatcher.eventdispatcher.api;

public class BetAddButtonView : View
{
    [Inject]
    public IEventDispatcher dispatcher { get; set; }

	void OnMouseDown()
	{
        dispatcher.Dispatch(ButtonEvent.ButtonEvents.AUTO_BUTTON_ON_CLICK);
	}

    void OnDestroy()
    {
        dispatcher.Dispatch(GameEvents.ON_DESTROY);
    }

}
