/*
 * Waits for the current scene's objects to report ready and then announces it once. Execute starts
 * delayMathod on the GameBootstrap component. The coroutine checks every 0.1 seconds whichever of
 * init, base or free game is the current scene, dispatches INIT_DONE, ON_BASE_GAME or
 * ON_FREE_GAME, and then ends.
 */
using System.Collections;
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

public class CheckSceneObjInit : EventCommand
{
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher dispatcher { get; set; }

    [Inject(ContextKeys.CONTEXT_VIEW)]
    public GameObject contextView { get; set; }

    [Inject]
    public IGameObj objs { get; set; }	

    [Inject]
    public IGameState state { get; set; }

    public override void Execute()
    {
        MonoBehaviour tMono = contextView.GetComponent<GameBootstrap>();
        tMono.StartCoroutine(delayMathod());
    }

    private IEnumerator delayMathod()
    {
        while (true)
        {
            // The scene is read again on each pass. In any other scene the loop keeps polling
            // without dispatching.
            if (state.currentScene == GamesEvent.GameScenes.INIT)
            {
                if (objs.initCheck())
                {
                    dispatcher.Dispatch(GamesEvent.GameEvents.INIT_DONE);
                    break;
                }
            }
            else if (state.currentScene == GamesEvent.GameScenes.BASE_GAME)
            {
                if (objs.baseGameCheck())
                {
                    dispatcher.Dispatch(GamesEvent.GameEvents.ON_BASE_GAME);
                    break;
                }
            }
            else if (state.currentScene == GamesEvent.GameScenes.FREE_GAME)
            {
                if (objs.freeGameCheck())
                {
                    dispatcher.Dispatch(GamesEvent.GameEvents.ON_FREE_GAME);
                    break;
                }
            }
            yield return new WaitForSeconds(0.1f);
        }
    }
}
