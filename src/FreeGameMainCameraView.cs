/*
 * Turns Unity's OnDestroy into an ON_DESTROY dispatch on the injected dispatcher, which the paired
 * mediator handles with its cleanup.
 */
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class FreeGameMainCameraView : View
{
    [Inject]
    public IEventDispatcher dispatcher { get; set; }

    private void OnDestroy()
    {
        this.dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
    }
}
