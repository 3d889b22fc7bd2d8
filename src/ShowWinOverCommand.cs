using static GamesEvent;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

/// <summary>
/// Base of the wait for the end of the win show: once both the credit count-up and the line
/// display report done, the show is done.
/// </summary>
public class ShowWinOverCommand : EventCommand
{
	// Set while the command waits for the two reports.
	protected bool isLoop;
	private bool creditOver;
	private bool lineOver;

	protected virtual void startWaitShowWinOver()
	{
	}

	// Lets go of the listeners and the command; the derived class does it.
	protected virtual void changeScene()
	{
	}

	/// <summary>
	/// Listens on SHOW_WIN_CREDIT_OVER and SHOW_WIN_LINE_OVER; the second of the two ends the show.
	/// </summary>
	protected void checkAllDone(IEvent e)
	{
		if (GameEvents.SHOW_WIN_CREDIT_OVER.Equals(e.type))
		{
			creditOver = true;
		}
		else
		{
			lineOver = true;
		}
		if (isLoop && creditOver && lineOver)
		{
			changeScene();
			dispatcher.Dispatch(GameEvents.SHOW_WIN_DONE);
		}
	}
}
