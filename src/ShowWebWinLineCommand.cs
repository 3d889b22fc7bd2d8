using GameWebSocketServer;
using static GamesEvent;
using static LineEvent;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using UnityEngine;

/// <summary>
/// Base of the win-line display: the data the result is read from, and the line loop that runs
/// while several lines are shown, until the win is taken or the next spin starts.
/// </summary>
public class ShowWebWinLineCommand : EventCommand
{
	[Inject(ContextKeys.CONTEXT_VIEW)]
	public GameObject contextView { get; set; }
	[Inject]
	public IMathRNG rng { get; set; }
	[Inject]
	public IMathStrips strips { get; set; }
	[Inject]
	public IGameState state { get; set; }
	[Inject]
	public IGameData game { get; set; }
	[Inject]
	public IReelData reelData { get; set; }
	[Inject]
	public IBaseGameHistory baseHistory { get; set; }
	[Inject]
	public IRecoveryGameState recoveryState { get; set; }
	[Inject]
	public IPlatFormService plat { get; set; }

	// This spin's win in free games.
	protected double currentWin;
	// The result triggers (or retriggers) free games.
	protected bool hitFreeGame;
	// Lines keep flickering one after another while set.
	protected bool loop;
	// Lines taken for display; 1 until the first round over all lines is done.
	protected int showCount;

	protected void Listen(bool isListen)
	{
		dispatcher.UpdateListener(isListen, LineEvents.FLICKER_THREE_TIME_DONE, showNextLine);
		dispatcher.UpdateListener(isListen, GameEvents.CHECK_TAKE_WIN, stopLoop);
		dispatcher.UpdateListener(isListen, GameEvents.SPIN, stopLoop);
		dispatcher.UpdateListener(isListen, GameEvents.CHANGE_TO_GAMBLE, stopLoop);
		dispatcher.UpdateListener(isListen, GameEvents.RETURN_TO_BASE_GAME, stopLoop);
	}

	/// <summary>
	/// The first done report (all lines shown once) ends the line display; then each line in turn
	/// flickers three times.
	/// </summary>
	protected void showNextLine()
	{
		if (showCount == 1)
		{
			dispatcher.Dispatch(GameEvents.SHOW_WIN_LINE_OVER);
		}
		if (loop)
		{
			ServerResponseWinLineDetail line = rng.nextWinData();
			line.firstWinSymbolIndex = line.Position[0];
			showCount++;
			dispatcher.Dispatch(LineEvents.FLICKER_THREE_TIME, line);
		}
	}

	protected void stopLoop()
	{
		loop = false;
		Listen(false);
		Release();
	}

	/// <summary>
	/// A retrigger in free games is shown first; the lines follow once its count-up is done.
	/// </summary>
	protected void reTriggerDone()
	{
		dispatcher.UpdateListener(false, GameEvents.ADD_RETRIGGER_TIMES_DONE, reTriggerDone);
		Listen(true);
		dispatcher.Dispatch(GameEvents.SHOW_ALL_WIN_LINES);
	}
}
