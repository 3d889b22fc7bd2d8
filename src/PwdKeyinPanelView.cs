/*
 * Raises ON_DESTROY on its own injected dispatcher when Unity destroys the object. The keypad
 * mediator listens for it to remove its listeners.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

public class PwdKeyinPanelView : View
{
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher contextdispatcher { get; set; }


    [Inject]
    public new IEventDispatcher dispatcher { get; set; }

    void OnDestroy()
    {
        this.dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
    }
}
