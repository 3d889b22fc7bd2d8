/*
 * Drives the game unattended by sending random input while the scene is live. OnRegister starts
 * the autoAction coroutine on the view. Each pass of that coroutine waits, reads the shared scene
 * and state, and sends a button press or game event suited to them. useButton and useWashButton
 * draw from the action generator, which autoAction creates before its loop so it exists before
 * either is called. OnRemove clears the loop flag and stops the coroutine, and it is itself the
 * handler for the view's ON_DESTROY event, so the input stops when the view is destroyed.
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

public class AutoSpinMediator : CommonMediator
{
    [Inject]
    public AutoSpinView view { get; set; }

    /// <summary>
    /// Picks which press useButton or useWashButton sends; autoAction creates it and OnRemove sets
    /// it to null.
    /// </summary>
    private System.Random action;
    private System.Random actionShutdown;
    /// <summary>
    /// Supplies only the random wait at the start of each pass of autoAction.
    /// </summary>
    private System.Random outerRnd;
    /// <summary>
    /// This is the while condition in autoAction; OnRemove sets it false so the loop ends at its
    /// next check.
    /// </summary>
    private bool loop;

    /// <summary>
    /// Keeps the exact enumerator passed to StartCoroutine, so OnRemove can stop that same running
    /// instance.
    /// </summary>
    private System.Collections.IEnumerator actions;
    private System.Collections.IEnumerator actionsShutdown;

    public override void OnRegister()
    {
        Listen(true);

        // Must be true before the coroutine starts, because StartCoroutine runs the enumerator up
        // to its first yield and a false flag would end it at once.
        loop = true;
        actions = autoAction();
        view.StartCoroutine(actions);
    }

    public override void OnRemove()
    {
        loop = false;
        view.StopCoroutine(actions);

        action = null;
        outerRnd = null;

        Listen(false);
    }

    /// <summary>
    /// One method both adds and removes the ON_DESTROY handler, so registering and unregistering
    /// stay paired.
    /// </summary>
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
    /// <summary>
    /// Each pass waits first and then acts. A scene and state pair that no branch matches sends
    /// nothing, so the bot idles until the game reaches a state it handles.
    /// </summary>
    private System.Collections.IEnumerator autoAction()
    {
        action = new System.Random();
        outerRnd = new System.Random();
        while (loop)
        {
            // NextDouble is in [0, 1), so the wait runs from 1 to just under 2 seconds.
            // WaitForSeconds counts scaled time, so it stretches or shrinks with Time.timeScale.
            yield return new WaitForSeconds((float)(outerRnd.NextDouble() + 1));
            if(state.currentScene == GameScenes.BASE_GAME)
            {
                if (state.currentState == GameStates.DENOM)
                {
                    // In the denomination state it sends the change event directly instead of a
                    // random press.
                    this.dispatcher.Dispatch(GameEvents.CHANGE_DENOM);
                }
                else if (state.currentState == GameStates.HELP)
                {
                    // Leaves the help screen so the play states below can be reached again.
                    this.dispatcher.Dispatch(InputButtonEvents.HelpExit, IOButtonEvent.ButtonStatus.PRESSED);
                }
                else if (state.currentState == GameStates.WASH)
                {
                    // The wash state uses its own picker, the only path that can send
                    // WASH_PLAYER_CREDIT.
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
            }
            else if(state.currentScene == GameScenes.FREE_GAME_SELECT)
            {
                // In the free-game select and gamble scenes, any state gets a random press.
                useButton();
            }
            else if(state.currentScene == GameScenes.GAMBLE)
            {
                useButton();
            }
        }
    }

    /// <summary>
    /// Next(0, 10) returns 0 to 9, so cases 0 to 9 each have a one-in-ten chance. For example, a
    /// draw of 3 presses StopFirstReel and a draw of 8 presses MaximumBet.
    /// </summary>
    private void useButton()
    {
        switch (action.Next(0, 10))
        {
            case 0:
                this.dispatcher.Dispatch(InputButtonEvents.Spin, IOButtonEvent.ButtonStatus.PRESSED);
                break;
            case 1:
                this.dispatcher.Dispatch(InputButtonEvents.Denom, IOButtonEvent.ButtonStatus.PRESSED);
                break;
            case 2:
                this.dispatcher.Dispatch(InputButtonEvents.AutoPlay, IOButtonEvent.ButtonStatus.PRESSED);
                break;
            case 3:
                this.dispatcher.Dispatch(InputButtonEvents.StopFirstReel, IOButtonEvent.ButtonStatus.PRESSED);
                break;
            case 4:
                this.dispatcher.Dispatch(InputButtonEvents.StopSecondReel, IOButtonEvent.ButtonStatus.PRESSED);
                break;
            case 5:
                this.dispatcher.Dispatch(InputButtonEvents.StopThirdReel, IOButtonEvent.ButtonStatus.PRESSED);
                break;
            case 6:
                this.dispatcher.Dispatch(InputButtonEvents.StopFourthReel, IOButtonEvent.ButtonStatus.PRESSED);
                break;
            case 7:
                this.dispatcher.Dispatch(InputButtonEvents.StopFifthReel, IOButtonEvent.ButtonStatus.PRESSED);
                break;
            case 8:
                this.dispatcher.Dispatch(InputButtonEvents.MaximumBet, IOButtonEvent.ButtonStatus.PRESSED);
                break;
            case 9:
                this.dispatcher.Dispatch(InputButtonEvents.AttendantKeyIn, IOButtonEvent.ButtonStatus.PRESSED);
                break;
            case 10:
                this.dispatcher.Dispatch(InputButtonEvents.AttendantKeyOut, IOButtonEvent.ButtonStatus.PRESSED);
                break;
            default:
                break;
        }
        
    }
    /// <summary>
    /// Next(0, 11) returns 0 to 10. Draws 0 to 9 (ten in eleven) go to useButton, which draws
    /// again. Only a draw of 10 sends WASH_PLAYER_CREDIT, about 9% of calls.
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
                this.dispatcher.Dispatch(GameEvents.WASH_PLAYER_CREDIT);
                break;
            default:break;
        }
    }
}
