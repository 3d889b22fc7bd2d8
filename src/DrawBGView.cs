/*
 * Background view that reports the finished fly animation to the whole game and reports its own
 * destruction to its mediator.
 */
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class DrawBGView : View
{
    /// <summary>
    /// DRAW_FLY_DONE goes out on the context dispatcher, which DrawBGMediator and IngotMediator
    /// both listen to.
    /// </summary>
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher contextDispatcher { get; set; }

    [Inject]
    public IEventDispatcher dispatcher { get; set; }

    public void flyDone()
    {
        contextDispatcher.Dispatch(GamesEvent.DrawEvents.DRAW_FLY_DONE);
    }

    void OnDestroy()
    {
        dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
    }
}
