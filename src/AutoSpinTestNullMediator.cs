/*
 * Drives an unattended test run attached to an AutoSpinView. On registration it resets the time
 * scale to 1, logs "autoing" through INIT_LOG and starts a coroutine on the view that dispatches
 * TEST_MEMORY every one to two seconds of scaled time. The coroutine runs until the view is
 * destroyed. The view's ON_DESTROY event then reaches OnRemove, which clears the loop flag, stops
 * that same coroutine instance, unsubscribes and sends an empty INIT_LOG.
 */
using System;
using UnityEngine;
using System.Collections;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class AutoSpinTestNullMediator: CommonMediator
{
    [Inject]
    public AutoSpinView view
    {
        get; set;
    }

    private System.Random action;
    private System.Random actionShutdown;
    private System.Random outerRnd;
    /// <summary>
    /// Loop condition for autoAction, cleared by OnRemove together with StopCoroutine; either one
    /// alone ends the dispatch loop.
    /// </summary>
    private bool loop;
    /// <summary>
    /// Holds the exact enumerator passed to StartCoroutine, because StopCoroutine(IEnumerator)
    /// stops only that same instance.
    /// </summary>
    private IEnumerator actions;
    private IEnumerator actionsShutdown;
    
    public override void OnRegister()
    {
        // WaitForSeconds counts scaled time, so resetting the scale here starts the test interval
        // in real seconds, whatever a speed button set before.
        Time.timeScale = 1;
        Listen(true);

        loop = true;
        actions = autoAction();
        view.StartCoroutine(actions);
        dispatcher.Dispatch(SystemEvent.SystemEvents.INIT_LOG, "autoing");

    }

    public override void OnRemove()
    {
        
        action = null;
        outerRnd = null;
        loop = false;
        view.StopCoroutine(actions);
        Listen(false);
        dispatcher.Dispatch(SystemEvent.SystemEvents.INIT_LOG, String.Empty);
    }

    private void Listen(bool IsListen)
    {
        // UpdateListener adds the handler when IsListen is true and removes it when false, so one
        // call serves both registering and unregistering.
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
            // NextDouble lies in [0, 1), so each wait lies in [1, 2) scaled seconds; for example,
            // 0.37 gives a 1.37 s pause before the next TEST_MEMORY.
            yield return new WaitForSeconds((float)(outerRnd.NextDouble() + 1));
            dispatcher.Dispatch(GamesEvent.GameEvents.TEST_MEMORY);
        }
        
    }

    private void useButton()
    {
       {
            switch (action.Next(0, 4))
            {
                case 0: dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.Spin, IOButtonEvent.ButtonStatus.PRESSED); return;
                case 1: dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.StopSecondReel, IOButtonEvent.ButtonStatus.PRESSED); return;
                case 2: dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.StopThirdReel, IOButtonEvent.ButtonStatus.PRESSED); return;
                case 3: dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.StopFourthReel, IOButtonEvent.ButtonStatus.PRESSED); return;
                case 4: dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.StopFifthReel, IOButtonEvent.ButtonStatus.PRESSED); return;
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
