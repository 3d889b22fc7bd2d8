/*
 * When a restart needs recovery, polls every 0.1 seconds until the saved scene is base, free or
 * gamble and that scene's object check on the game objects passes, then clears the recovery flag
 * to end the wait.
 */
using System.Collections.Generic;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using UnityEngine;
using System.Collections;
using strange.extensions.dispatcher.eventdispatcher.api;

public class CheckRecoveryObjInit : EventCommand
{
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher dispatcher { get; set; }

    [Inject(ContextKeys.CONTEXT_VIEW)]
    public GameObject contextView { get; set; }

    [Inject]
    public IGameObj objs { get; set; }

    [Inject]
    public IGameState state { get; set; }

    [Inject]
    public IMathStrips strips { get; set; }

    [Inject]
    public IRecoveryGameState recoveryState { get; set; }

    public override void Execute()
    {
        if (recoveryState.needRecovery)
        {
            MonoBehaviour mono = contextView.GetComponent<GameBootstrap>();
            // Runs on the context view's GameBootstrap component, because the command is not a
            // MonoBehaviour and cannot host a coroutine itself.
            mono.StartCoroutine(delayMathod());
        }
    }

    private IEnumerator delayMathod()
    {

        while (true)
        {
            // Only the current scene's check counts. Any other scene, or a failed check, waits and
            // retries with no limit on tries.
            if (state.currentScene == GamesEvent.GameScenes.BASE_GAME && objs.baseGameRecoveryCheck())
            {
                recoveryState.needRecovery = false;
                break;
            }
            else if (state.currentScene == GamesEvent.GameScenes.FREE_GAME && objs.freeGameRecoveryCheck())
            {
                recoveryState.needRecovery = false;
                break;
            }
            else if (state.currentScene == GamesEvent.GameScenes.GAMBLE && objs.gambleRecoveryCheck())
            {
                recoveryState.needRecovery = false;
                break;
            }
            yield return new WaitForSeconds(0.1f);
        }
    }

}
