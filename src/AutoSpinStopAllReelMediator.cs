/*
 * Drives the game with random input like the other auto-spin mediator, but faster and with fewer
 * buttons. OnRegister starts autoAction on the view and sets Time.timeScale to 10. Each pass waits
 * a short scaled time, checks the shared scene and state, and presses Spin or a reel-stop button
 * through useButton. OnRemove is the handler for the view's ON_DESTROY event and clears the loop
 * flag and stops the coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using static GamesEvent;
using static IOButtonEvent;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

public class AutoSpinStopAllReelMediator : CommonMediator
{
    [Inject]
    public AutoSpinView view { get; set; }

    /// <summary>
    /// Picks which press useButton or useWashButton sends; autoAction creates it and OnRemove sets
    /// it to null.
    /// </summary>
    private System.Random action;
    private System.Random actionShutdown;
    private System.Random outerRnd;
    /// <summary>
    /// This is the while condition in autoAction; OnRemove sets it false so the loop ends at its
    /// next check.
    /// </summary>
    private bool loop;

    /// <summary>
    /// Keeps the enumerator that was started, so OnRemove stops that same instance.
    /// </summary>
    private System.Collections.IEnumerator actions;
    private System.Collections.IEnumerator actionsShutdown;

    public override void OnRegister()
    {
        Listen(true);

        loop = true;
        actions = autoAction();
        view.StartCoroutine(actions);

        // Time.timeScale is global in Unity, so this speeds up every scaled timer and animation in
        // the game, not only this coroutine's waits.
        Time.timeScale = 10.0f;
    }

    public override void OnRemove()
    {
        loop = false;
        view.StopCoroutine(actions);

        action = null;
        outerRnd = null;

        Listen(false);
    }

    private void Listen (bool IsListen)
    {
        view.dispatcher.UpdateListener (IsListen, GameEvents.ON_DESTROY, OnRemove);
    }

    private System.Collections.IEnumerator autoShotdown()
    {
        actionShutdown = new System.Random();
        yield return new WaitForSeconds(actionShutdown.Next((int)(360.0 * Time.timeScale), (int)(600.0 * Time.timeScale)));
        if(state.currentState != GamesEvent.GameStates.LOCK)
        {
            Process.Start("shutdown", "/r /t 0");
        }
    }
    private System.Collections.IEnumerator autoAction()
    {
        action = new System.Random();
        outerRnd = new System.Random();
        while (loop)
        {
            // NextDouble()+0.1 gives 0.1 up to just under 1.1 scaled seconds. At timeScale 10 that
            // is about 0.01 to 0.11 real seconds per pass.
            yield return new WaitForSeconds((float)(outerRnd.NextDouble() + 0.1f));
            if(state.currentScene == GameScenes.BASE_GAME)
            {
                if (state.currentState == GameStates.DENOM)
                {
                    this.dispatcher.Dispatch(GameEvents.CHANGE_DENOM);
                }
                else if (state.currentState == GameStates.HELP)
                {
                    this.dispatcher.Dispatch(InputButtonEvents.HelpExit, IOButtonEvent.ButtonStatus.PRESSED);
                }
                else if (state.currentState == GameStates.WASH)
                {
                    // In the wash state, presses go through a picker that sometimes sends nothing.
                    useWashButton();
                }
                else if (state.currentState == GameStates.SHOW_WIN_DONE && state.currentScene == GameScenes.BASE_GAME)
                {
                    useButton();
                }
                else if (state.currentState == GameStates.REEL_ROLLING)
                {
                    useButton();
                }
                else if (state.currentState == GameStates.SHOW_WIN_LINE)
                {
                    useButton();
                }
            }
            else if(state.currentScene == GameScenes.FREE_GAME)
            {
                if (state.currentState == GameStates.REEL_ROLLING)
                {
                    useButton();
                }
                else if (state.currentState == GameStates.SHOW_WIN_LINE)
                {
                    useButton();
                }
                else if(state.currentState == GameStates.SHOW_WIN_DONE)
                {
                    useButton();
                }
                else if(state.currentState == GameStates.FREE_GAME)
                {
                    // In the free-game scene, the FREE_GAME state also gets a press.
                    useButton();
                }
            }
            else if(state.currentScene == GameScenes.FREE_GAME_SELECT)
            {
                useButton();
            }
            else if(state.currentScene == GameScenes.GAMBLE)
            {
                useButton();
            }
        }
    }

    /// <summary>
    /// Next(0, 4) returns 0 to 3, so Spin, StopSecondReel, StopThirdReel and StopFourthReel each
    /// get a quarter of the draws. For example, a draw of 2 presses StopThirdReel.
    /// </summary>
    private void useButton()
    {
        switch (action.Next(0, 4))
        {
            case 0:
                this.dispatcher.Dispatch(InputButtonEvents.Spin, IOButtonEvent.ButtonStatus.PRESSED);
                break;
            case 1:
                this.dispatcher.Dispatch(InputButtonEvents.StopSecondReel, IOButtonEvent.ButtonStatus.PRESSED);
                break;
            case 2:
                this.dispatcher.Dispatch(InputButtonEvents.StopThirdReel, IOButtonEvent.ButtonStatus.PRESSED);
                break;
            case 3:
                this.dispatcher.Dispatch(InputButtonEvents.StopFourthReel, IOButtonEvent.ButtonStatus.PRESSED);
                break;
            case 4:
                this.dispatcher.Dispatch(InputButtonEvents.StopFifthReel, IOButtonEvent.ButtonStatus.PRESSED);
                break;
            case 5:
                break;
            case 6:
                break;
            case 7:
                break;
            case 8:
                break;
            case 9:
                break;
            case 10:
                break;
            default:
                break;
        }
        
    }
    /// <summary>
    /// Eleven-way draw: 0 to 9 go to useButton and 10 sends nothing, so about one wash pass in
    /// eleven sends no input.
    /// </summary>
    private void useWashButton()
    {
        switch (action.Next(0, 11))
        {
            case 0:
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
                useButton();
                break;
            case 10:
                break;
            default:break;
        }
    }
}
