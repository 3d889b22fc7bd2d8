using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

/// <summary>
/// Runs before TO_GAME_MENU_SCENE switches state and scene, so it still sees where the menu is
/// entered from: coming from the base game, FIRST_TIME_TO_GAME_MENU_SCENE backs up the history and
/// RNG that GameMenuChangeSetCommand restores on the way back.
/// </summary>
public class BeforeGameMenuCommand : EventCommand
{
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher dispatcher { get; set; }

	[Inject]
	public IGameState state { get; set; }

	public override void Execute()
	{
		if (state.currentScene == GamesEvent.GameScenes.BASE_GAME)
		{
			dispatcher.Dispatch(GamesEvent.GameEvents.FIRST_TIME_TO_GAME_MENU_SCENE);
		}
	}
}
