/*
 * On return to the base game, restarts the win line display for whichever win is still shown. It
 * checks in order for a free game win, a gamble on a round that entered free games, then a plain
 * base win.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

public class CheckReturnBaseShowWinCommand : EventCommand
{
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher dispatcher { get; set; }

    [Inject]
    public IGameState state { get; set; }

    [Inject]
    public IMathRNG rng { get; set; }

    public override void Execute()
    {
        if (rng.sumFreeWinAmount != 0 && state.lastScene == GamesEvent.GameScenes.FREE_GAME)
        {
            // Restores the base round's lines from the backup and shows them from the first.
            rng.winLineDatas = rng.backupwinLineDatas;
            rng.nowShowIndex = 0;
            dispatcher.Dispatch(ReelEvent.ReelEvents.START_SHOW_WIN_LINE);
        }
        // Back from a gamble on a round that entered free games, its base lines are shown again.
        else if (rng.sumGambleAmount != 0 && rng.winLineDatas.Count > 0 && rng.winLineDatas[0].SymbolID == 1)
        {
            rng.winLineDatas = rng.backupwinLineDatas;
            rng.backupwinLineDatas = null;
            rng.nowShowIndex = 0;
            dispatcher.Dispatch(ReelEvent.ReelEvents.START_SHOW_WIN_LINE);
        }
        else if (rng.sumWinAmount != 0)
        {
            // A plain base win keeps the current lines and show index.
            dispatcher.Dispatch(ReelEvent.ReelEvents.START_SHOW_WIN_LINE);
        }
    }
}
