/*
 * Unity entry object that builds the game's context on wake and tears it down on destroy,
 * dispatching a shutdown event first.
 */
using UnityEngine;

using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class GameBootstrap : ContextView
{
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher contextDispatcher { get; set; }

    void Awake()
    {
      Screen.SetResolution(1280, 720, false);
      DontDestroyOnLoad(this);
      context = new SlotBaseGameContext(this);
      Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    private void OnDestroy()
    {
      // Dispatched before OnRemove so listeners receive it while the context is still in place.
      contextDispatcher.Dispatch(GamesEvent.GameEvents.PROGRAM_DESTROY);

      context.OnRemove();
    }
}
