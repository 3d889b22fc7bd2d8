using System;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

/// <summary>
/// Applies the denomination picked in the denom screen (evt.data the index into
/// functionSet.Denom): credit and the gamble limit in credits follow the new denom, then
/// CHANGE_DENOM closes the screen and returns to idle.
/// </summary>
public class ChangeDenomCommand : EventCommand
{
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher dispatcher { get; set; }

	[Inject]
	public IGameData game { get; set; }

	[Inject]
	public IFunctionSetting functionSet { get; set; }

	public override void Execute()
	{
		game.denomIndex = Convert.ToByte(evt.data);
		game.denom = functionSet.Denom[game.denomIndex];
		// Same conversions as UnSelectReelCommand: cash stays, credit is cash over denom rounded down.
		game.credit = Convert.ToInt64(Math.Floor(Math.Round(game.cash / Math.Round(game.denom, 3), 4)));
		game.gambleWinLimit = Convert.ToUInt64(functionSet.MaxDoubleUpCentLimit / Math.Round(game.denom, 3));
		dispatcher.Dispatch(GamesEvent.GameEvents.CHANGE_DENOM);
		dispatcher.Dispatch(GamesEvent.GameEvents.CHANGE_CREDIT);
	}
}
