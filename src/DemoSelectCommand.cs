/*
 * Turns demo mode on with the type taken from the event data. In the base game it starts a spin at
 * once only when idle or done showing wins; otherwise only the settings change.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class DemoSelectCommand : EventCommand
{
    [Inject]
    public IMathService mathService { get; set; }

    [Inject]
    public IGameState state { get; set; }

    public override void Execute()
    {
        mathService.demoModeOn = true;
        mathService.demoModeType = evt.data.ToString();

        if (state.currentScene == GamesEvent.GameScenes.BASE_GAME)
        {
            if (state.currentState == GamesEvent.GameStates.GAME_IDLE || state.currentState == GamesEvent.GameStates.SHOW_WIN_DONE)
            {
                dispatcher.Dispatch(GamesEvent.GameEvents.CHECK_SPIN);
            }
        }
    }
}
