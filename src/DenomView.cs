/*
 * Gives DenomMediator a dispatcher and raises ON_DESTROY on it when Unity destroys the object,
 * which runs the mediator's OnRemove.
 */
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

public class DenomView : View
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
