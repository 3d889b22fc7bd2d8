using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

/// <summary>
/// Steps the bet one entry of betList up (CHANG_BET) or down (CHANG_BET_CUT), stopping at either
/// end, and announces it with CHANGE_BET.
/// </summary>
public class ChangeBetCommand : EventCommand
{
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher dispatcher { get; set; }

	[Inject]
	public IGameData game { get; set; }

	public override void Execute()
	{
		// Both events run this command; the key tells the direction.
		if (evt.type.Equals(ButtonEvent.ButtonEvents.CHANG_BET))
		{
			if (game.betIndex < game.betList.Length - 1) game.betIndex++;
		}
		else if (game.betIndex > 0)
		{
			game.betIndex--;
		}
		game.bet = game.betList[game.betIndex] * game.line;
		dispatcher.Dispatch(GamesEvent.GameEvents.CHANGE_BET);
	}
}
