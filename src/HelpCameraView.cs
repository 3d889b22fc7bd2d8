/*
 * Turns Unity's OnDestroy into an ON_DESTROY dispatch, which HelpCameraMediator handles by
 * cleaning up.
 */
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class HelpCameraView : View
{
    [Inject]
    public IEventDispatcher dispatcher { get; set; }

    private void OnDestroy()
    {
        this.dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
    }
}
