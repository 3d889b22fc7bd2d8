/*
 * In the free-game select scene, the triggering event decides which value is drawn:
 * ON_INGOT_SELECTED draws multipliers, and any other event type draws the spin count. In other
 * scenes it does nothing.
 */
using System;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.api;
using strange.extensions.context.api;


public class GetSelectRNGCommand : EventCommand
{
	[Inject]
	public IMathService mathService{ get; set; }

	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher dispatcher { get; set;}

	[Inject]
	public IGameState state{ get; set; }

	[Inject]
	public IMathRNG rng{ get; set; }

	[Inject]
	public IGameData game{ get; set; }

	[Inject]
	public ILogService log{ get; set; }

	public override void Execute ()
	{
		if (state.currentScene.Equals(GamesEvent.GameScenes.FREE_GAME_SELECT))
		{
			if (evt.type.Equals(GamesEvent.DrawEvents.ON_INGOT_SELECTED))
			{
				mathService.GetFreeSpinMultipliers();
			}else
			{
				mathService.GetFreeSpinTimes();
			}
		}
	}

}
