/*
 * Coin view that forwards mouse clicks and its own destruction to its mediator through a local
 * dispatcher.
 */
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;

public class CoinView : View
{
    [Inject]
    public IEventDispatcher dispatcher { get; set; }

    public Material darkFont;

    public bool used = false;

    void OnMouseDown()
    {
        // Clicks on coins already marked used are dropped.
        if (!used) {
            dispatcher.Dispatch(GamesEvent.DrawEvents.ON_INGOT_CLICK);
        }
    }


    void OnDestroy()
    {
        dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
    }

}
