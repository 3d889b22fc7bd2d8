/*
 * On click, logs out both admin and user, resets the password state to None, and asks the context
 * to return to the base game with false as the event data.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

public class Return2GameBtnView : View
{
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher contextdispatcher { get; set; }

    [Inject]
    public IMenuPasswordSettingState state { get; set; }
    public void isOnClick()
    {
        state.isAdminSuccessLogin = false;
        state.isUserSuccessLogin = false;

        state.currentState = MenuPasswordSettingState.PasswordSettingState.None;
        contextdispatcher.Dispatch(GamesEvent.GameEvents.RETURN_TO_BASE_GAME_FROM_GAME_MENU, false);
    }
}
