/*
 * Drives auto play. After each spin's result event it waits half a second, then dispatches
 * CHECK_SPIN to request the next spin. This repeats until auto play goes off, a cancelling event
 * arrives or the free game's spins run out. While listening, the command retains itself. The delay
 * runs as a coroutine on the GameBootstrap component of the context view, and the coroutine is
 * kept in loop so that a newer result, a spin start or a cancel can stop it. Both cancelAutoPlay
 * and goNextSpin end the command the same way: they unregister every handler, stop the coroutine
 * and call Release.
 */
using System.Collections;
using System.Collections.Generic;
using static GamesEvent;
using static LineEvent;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.api;
using UnityEngine;

public class AutoPlayCommand : EventCommand
{
    /// <summary>
    /// Bootstrap component that the coroutines run on; Execute sets it first, before any handler
    /// can use it.
    /// </summary>
    protected MonoBehaviour root;
    /// <summary>
    /// The pending delayMathod coroutine. It stays null until the first wait starts.
    /// </summary>
    protected IEnumerator loop;
    /// <summary>
    /// Cleared whenever the command stops listening. In the base-game branch of Execute it decides
    /// whether the command retains itself.
    /// </summary>
    protected bool isLoop = true;
    public AutoPlayCommand()
    {
    }

    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher dispatcher { get; set; }
    [Inject(ContextKeys.CONTEXT_VIEW)]
    public GameObject contextView { get; set; }
	[Inject]
	public IGameState state { get; set; }
    [Inject]
    public IMathRNG rng { get; set; }
    [Inject]
    public IRecoveryGameState recoveryState { get; set; }
    [Inject]
    public ILogService log { get; set; }

    public override void Execute()
    {
        root = contextView.GetComponent<GameBootstrap>();
        // A recovery into the free game only starts listening and requests no spin here.
        if (recoveryState.needRecovery && recoveryState.currentScene == (int)ScenesType.FreeGame)
        {
            Listen(true);
            Retain();
        }
        else if (state.currentState == GameStates.FREE_GAME && state.autoPlayState == AutoPlayStates.AUTO_PLAY_ON)
        {
			Listen(true);
			// Through the count, as a free game restored after its last spin has none left (its
			// end switches auto play off, which is not a start).
			goNextSpin();
			isLoop = true;
			Retain();
        }
        else if (state.currentScene == GameScenes.BASE_GAME && state.autoPlayState == AutoPlayStates.AUTO_PLAY_ON)
        {
			Listen(true);
			dispatcher.Dispatch(GameEvents.CHECK_SPIN);
			if (isLoop)
			{
				isLoop = true;
				Retain();
			}
        }
    }
	/// <summary>
	/// Adds (true) or removes (false) all handlers as one set, so stopping leaves none behind.
	/// Result events lead to the next spin. Denom change, help, a refused spin, free select,
	/// gamble, return to base and a jackpot hit all cancel auto play.
	/// </summary>
	protected virtual void Listen(bool IsListen)
	{
		dispatcher.UpdateListener(IsListen, GameEvents.SPIN, sping);
		dispatcher.UpdateListener(IsListen, GameEvents.NOT_WIN, waitThanGoNext);
		dispatcher.UpdateListener(IsListen, GameEvents.SHOW_WIN_DONE, waitThanGoNext);
		dispatcher.UpdateListener(IsListen, GameEvents.CANCEL_SHOW_WIN, waitThanGoNext);
		dispatcher.UpdateListener(IsListen, GameEvents.AFTER_TAKE_WIN_OVER, waitThanGoNext);

		dispatcher.UpdateListener(IsListen, GameEvents.CHANGE_TO_DENOM, cancelAutoPlay);
		dispatcher.UpdateListener(IsListen, GameEvents.CREATE_HELP, cancelAutoPlay);
		dispatcher.UpdateListener(IsListen, GameEvents.CAN_NOT_SPIN, cancelAutoPlay);
		dispatcher.UpdateListener(IsListen, GameEvents.CHANGE_FREE_SELECT, cancelAutoPlay);
		dispatcher.UpdateListener(IsListen, GameEvents.CHANGE_TO_GAMBLE, cancelAutoPlay);
		dispatcher.UpdateListener(IsListen, GameEvents.RETURN_TO_BASE_GAME, cancelAutoPlay);
		dispatcher.UpdateListener(IsListen, GameEvents.SHOW_HIT_JP, cancelAutoPlay);
	}
	/// <summary>
	/// Switches auto play off and updates the button only if auto play was on. The unlisten,
	/// coroutine stop and Release run in either case.
	/// </summary>
	protected void cancelAutoPlay()
	{
		if (state.autoPlayState == AutoPlayStates.AUTO_PLAY_ON)
		{
			state.autoPlayState = AutoPlayStates.AUTO_PLAY_OFF;
			dispatcher.Dispatch(ButtonEvent.ButtonEvents.AUTO_PLAY_ON_OFF);
		}
		Listen(false);
		if (loop != null)
		{
			root.StopCoroutine(loop);
		}
		isLoop = false;
		Release();
	}
	/// <summary>
	/// Called for every result event, whether or not there was a win, so the next spin follows half
	/// a second later.
	/// </summary>
	protected void waitThanGoNext(IEvent evt)
	{
		isLoop = true;
		// A newer result event starts the wait again; the pending one is stopped first, so loop
		// holds the only one and a cancel stops it.
		if (loop != null)
		{
			root.StopCoroutine(loop);
		}
		loop = delayMathod();
		root.StartCoroutine((loop));
	}
	/// <summary>
	/// A starting spin stops the pending wait, so the delayed CHECK_SPIN cannot fire while the
	/// reels run.
	/// </summary>
	protected void sping(IEvent evt)
	{
		if (loop != null)
		{
			root.StopCoroutine(loop);
			Debug.Log("sping stop loop");
		}
	}
	protected IEnumerator delayMathod()
	{
		yield return new WaitForSeconds(0.5f);
		goNextSpin();
	}
	/// <summary>
	/// The base game and the free game end auto play differently: the base game ends when auto play
	/// is off, the free game ends when its spins are used up.
	/// </summary>
	protected void goNextSpin()
	{
		if (state.currentScene == GameScenes.BASE_GAME)
		{
			// In the base game, auto play switched off ends the command instead of requesting a
			// spin.
			if (state.currentScene == GameScenes.BASE_GAME && state.autoPlayState == AutoPlayStates.AUTO_PLAY_OFF)
			{
				Listen(false);
				if (loop != null)
				{
					root.StopCoroutine(loop);
				}
				isLoop = false;
				Release();
			}
			else
			{
				// A spin is requested only from idle, or after a base-game win display is done. In
				// any other state the command waits for the next result event.
				if (state.currentState == GameStates.GAME_IDLE || (state.currentState == GameStates.SHOW_WIN_DONE && state.currentScene == GameScenes.BASE_GAME))
				{
					dispatcher.Dispatch(GameEvents.CHECK_SPIN);
				}
			}
		}
		else
		{
			// The free spins are used up when the played count equals the awarded count. For
			// example, at 10 of 10 the free game completes, while at 9 of 10 another CHECK_SPIN is
			// sent.
			if (rng.alreadyPlayFreeTimes == rng.freeSpinTimes[rng.freeSpinTimeSelect])
			{
				// Puts the base game's sequence number and reel stops back from their backup
				// fields before the free game is reported complete.
				rng.gameSeqNum = rng.backupGameSeqNum;
				rng.baseGameRNG = rng.backupGameRNG;

				dispatcher.Dispatch(GameEvents.FREE_GAME_COMPLETED);
				// The false argument switches the auto control off at the end of the free game.
				dispatcher.Dispatch(GameEvents.CHANGE_AUTO_SWITCH, false);

				Listen(false);
				if (loop != null)
				{
					root.StopCoroutine(loop);
				}
				isLoop = false;
				Release();
			}
			else
			{
				dispatcher.Dispatch(GameEvents.CHECK_SPIN);
			}
		}
	}
}
