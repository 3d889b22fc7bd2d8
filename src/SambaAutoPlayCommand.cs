/*
 * Auto play with a narrower set of listeners. There is no SPIN handler, so a starting spin does
 * not stop the pending wait. CHANGE_FREE takes the place of CHANGE_FREE_SELECT as a cancel, and a
 * jackpot hit does not cancel. All other behaviour, including the half-second delay and the
 * free-spin count check, comes from the base command.
 */
using static GamesEvent;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.api;
using UnityEngine;

public class SambaAutoPlayCommand : AutoPlayCommand
{
    public SambaAutoPlayCommand()
    {
    }
    protected override void Listen(bool IsListen)
    {
        dispatcher.UpdateListener(IsListen, GameEvents.NOT_WIN, waitThanGoNext);
        dispatcher.UpdateListener(IsListen, GameEvents.SHOW_WIN_DONE, waitThanGoNext);
        dispatcher.UpdateListener(IsListen, GameEvents.CANCEL_SHOW_WIN, waitThanGoNext);
        dispatcher.UpdateListener(IsListen, GameEvents.AFTER_TAKE_WIN_OVER, waitThanGoNext);

        dispatcher.UpdateListener(IsListen, GameEvents.CHANGE_TO_DENOM, cancelAutoPlay);
        dispatcher.UpdateListener(IsListen, GameEvents.CREATE_HELP, cancelAutoPlay);
        dispatcher.UpdateListener(IsListen, GameEvents.CAN_NOT_SPIN, cancelAutoPlay);
        dispatcher.UpdateListener(IsListen, GameEvents.CHANGE_FREE, cancelAutoPlay);
        dispatcher.UpdateListener(IsListen, GameEvents.CHANGE_TO_GAMBLE, cancelAutoPlay);
        dispatcher.UpdateListener(IsListen, GameEvents.RETURN_TO_BASE_GAME, cancelAutoPlay);
    }
}
