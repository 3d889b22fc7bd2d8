/*
 * Waits for a win display to end, or stops waiting on a scene change. Execute listens for
 * START_LISTENER_SHOW_WIN_DONE and for scene changes. startWaitShowWinOver adds the credit and
 * line show-over events, which lead to checkAllDone, and retains the command. changeScene clears
 * isLoop, removes every listener the two methods added and calls Release.
 */
using static GamesEvent;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;


public class SambaShowWinOverCommand : ShowWinOverCommand
{
    public override void Execute()
    {
        dispatcher.AddListener(GameEvents.START_LISTENER_SHOW_WIN_DONE, startWaitShowWinOver);
        dispatcher.AddListener(GameEvents.CHANGE_FREE, changeScene);
        dispatcher.AddListener(GameEvents.CHANGE_TO_GAMBLE, changeScene);
        dispatcher.AddListener(GameEvents.RETURN_TO_BASE_GAME, changeScene);
    }

    /// <summary>
    /// Runs once a win display starts. Cancelling the display also counts as a scene change here.
    /// </summary>
    protected override void startWaitShowWinOver()
    {
        dispatcher.AddListener(GameEvents.CANCEL_SHOW_WIN, changeScene);
        dispatcher.AddListener(GameEvents.CHANGE_FREE, changeScene);
        dispatcher.AddListener(GameEvents.CHANGE_TO_GAMBLE, changeScene);
        dispatcher.AddListener(GameEvents.SHOW_WIN_CREDIT_OVER, checkAllDone);
        dispatcher.AddListener(GameEvents.SHOW_WIN_LINE_OVER, checkAllDone);
        isLoop = true;
		Retain();
    }

    /// <summary>
    /// Removing a listener that was never added is part of the same list, so one call covers both
    /// the Execute and the startWaitShowWinOver registrations.
    /// </summary>
    protected override void changeScene()
    {
        isLoop = false;
        dispatcher.RemoveListener(GameEvents.CANCEL_SHOW_WIN, changeScene);
        dispatcher.RemoveListener(GameEvents.CHANGE_FREE, changeScene);
        dispatcher.RemoveListener(GameEvents.CHANGE_TO_GAMBLE, changeScene);
        dispatcher.RemoveListener(GameEvents.RETURN_TO_BASE_GAME, changeScene);
        dispatcher.RemoveListener(GameEvents.START_LISTENER_SHOW_WIN_DONE, startWaitShowWinOver);
        dispatcher.RemoveListener(GameEvents.SHOW_WIN_CREDIT_OVER, checkAllDone);
        dispatcher.RemoveListener(GameEvents.SHOW_WIN_LINE_OVER, checkAllDone);
        Release();
    }
}
