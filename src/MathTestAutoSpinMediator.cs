/*
 * Runs an automatic play-through for math testing. Once registered, a coroutine on the view wakes
 * every half second of scaled time, reads the current scene and state, and dispatches the input
 * that moves play forward. Most listed states get a Spin press, while the denomination, help and
 * free-game states get CHANGE_DENOM, HelpExit or AUTO_BUTTON_ON_CLICK instead. Unlisted
 * combinations are skipped until the next tick. The loop ends when the view's ON_DESTROY reaches
 * OnRemove, which clears the flag, stops the coroutine and unsubscribes.
 */
using System;
using UnityEngine;
using System.Collections;
using strange.extensions.mediation.impl;

public class MathTestAutoSpinMediator: CommonMediator
{
    [Inject]
    public AutoSpinView view
    {
        get; set;
    }

    private System.Random action;
    private System.Random actionShutdown;
    private System.Random outerRnd;
    private bool loop;
    /// <summary>
    /// Kept so that StopCoroutine receives the same enumerator instance that was started.
    /// </summary>
    private IEnumerator actions;
    private IEnumerator actionsShutdown;
    
    public override void OnRegister()
    {
        Listen(true);

        loop = true;
        actions = autoAction();
        view.StartCoroutine(actions);
    }

    public override void OnRemove()
    {
        loop = false;
        view.StopCoroutine(actions);
        Listen(false);
    }

    private void Listen(bool IsListen)
    {
        view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
    }

    private IEnumerator autoShotdown()
    {
        actionShutdown = new System.Random();
        yield return new WaitForSeconds(((float)actionShutdown.Next((int)(360f * Time.timeScale), (int)(600f * Time.timeScale))));

        if (state.currentState != GamesEvent.GameStates.LOCK)
        {
            System.Diagnostics.Process.Start("shutdown", "/r /t 0");
        }
        
    }
    
    private IEnumerator autoAction()
    {
        action = new System.Random();
        outerRnd = new System.Random();

        while (loop)
        {
            // The time scale is not reset here, so the tick follows the speed setting: at scale 2
            // it fires every 0.25 real seconds, and at 0 it waits indefinitely.
            yield return new WaitForSeconds(0.5f);
            if (state.currentScene == GamesEvent.GameScenes.BASE_GAME)
            {
                if (state.currentState == GamesEvent.GameStates.DENOM)
                {
                    dispatcher.Dispatch(GamesEvent.GameEvents.CHANGE_DENOM);
                }
                else if (state.currentState == GamesEvent.GameStates.HELP)
                {
                    dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.HelpExit, IOButtonEvent.ButtonStatus.PRESSED);
                }
                else if (state.currentState == GamesEvent.GameStates.GAME_IDLE)
                {
                    useButton();
                }
                else if (state.currentState == GamesEvent.GameStates.SHOW_WIN_DONE && state.currentScene == GamesEvent.GameScenes.BASE_GAME )
                {
                    useButton();
                }
                else if (state.currentState == GamesEvent.GameStates.REEL_ROLLING)
                {
                    useButton();
                }
                else if (state.currentState == GamesEvent.GameStates.SHOW_WIN_LINE)
                {
                    useButton();
                }
            }
            else if (state.currentScene == GamesEvent.GameScenes.FREE_GAME)
            {
                if (state.currentState == GamesEvent.GameStates.REEL_ROLLING)
                {
                    useButton();
                }
                else if (state.currentState == GamesEvent.GameStates.SHOW_WIN_LINE)
                {
                    useButton();
                }
                else if (state.currentState == GamesEvent.GameStates.SHOW_WIN_DONE)
                {
                    useButton();
                }
                else if (state.currentState == GamesEvent.GameStates.FREE_GAME)
                {
                    dispatcher.Dispatch(ButtonEvent.ButtonEvents.AUTO_BUTTON_ON_CLICK);
                }
                
            }
            else if (state.currentScene == GamesEvent.GameScenes.FREE_GAME_SELECT)
            {
                useButton();
            }
            else if (state.currentScene == GamesEvent.GameScenes.GAMBLE)
            {
                useButton();
            }
        }
        
    }
    
    private void useButton()
    {
        {
            // Random.Next(0, 0) returns 0, so only case 0 is reached and every call dispatches a
            // pressed Spin.
            switch (action.Next(0, 0))
            {
                case 0: dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.Spin, IOButtonEvent.ButtonStatus.PRESSED); return;
                case 1: return;
                case 2: return;
                case 3: return;
                case 4: return;
                case 5: return;
                case 6: return;
                case 7: return;
                case 8: return;
                case 9: return;
                case 10: return;
            }
        }
    }

    private void useWashButton()
    {
        switch (action.Next(0, 11))
        {
            case 0: useButton(); return;
            case 1: useButton(); return;
            case 2: useButton(); return;
            case 3: useButton(); return;
            case 4: useButton(); return;
            case 5: useButton(); return;
            case 6: useButton(); return;
            case 7: useButton(); return;
            case 8: useButton(); return;
            case 9: useButton(); return;
            case 10: return;
        }
    }
}
