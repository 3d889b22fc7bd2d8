/*
 * Rebuilds game, math and history state from the recovery records the platform stored, chooses
 * what to load by the saved scene, and then dispatches the event that returns to that scene.
 * Loading builds up in layers. Base data always comes first, followed by free-select, free-game
 * and gamble data as the scene needs. Later loaders read fields that earlier ones set, such as
 * baseRecovery, rng.baseGameRNG and rng.freeSpinTimeSelect. The gamble scene loads base, free and
 * gamble data but not free-select data.
 */
using System;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

public class InitRecoveryDataCommand : EventCommand
{
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher dispatcher { get; set; }

    [Inject]
    public IPlatFormService plat { get; set; }

    [Inject]
    public IFunctionSetting functionSet { get; set; }

    [Inject]
    public IGameState state { get; set; }

    [Inject]
    public IGameData game { get; set; }

    [Inject]
    public IMathRNG rng { get; set; }

    [Inject]
    public IGameObj objs { get; set; }

    [Inject]
    public IMathStrips strips { get; set; }

    [Inject]
    public IBaseGameHistory baseHistory { get; set; }

    [Inject]
    public IGambleGameHistory gambleHistory { get; set; }

    [Inject]
    public IRecoveryGameState recoveryState { get; set; }

    [Inject]
    public IBaseGameRecovery baseRecovery { get; set; }

    [Inject]
    public IFreeSelectRecovery selectRecovery { get; set; }

    [Inject]
    public IFreeGameRecovery freeRecovery { get; set; }

    [Inject]
    public IGambleRecovery gambleRecovery { get; set; }

    [Inject]
    public IMathService mathService { get; set; }

    public override void Execute()
    {
        // The loader order in each branch matters: for example, initFreeGameData copies the
        // rng.baseGameRNG that initBaseGameData set before it overwrites it.
        if (recoveryState.currentScene == (int)ScenesType.BaseGame)
        {
            initBaseGameData();
            if (recoveryState.currentState == (int)RecoveryState.takeRNG)
            {
                // In the takeRNG state with fewer than all lines chosen, CREDIT_ON_PLUS goes out
                // before the return. With 5 line entries, indexes 0 to 3 dispatch it and 4 does
                // not.
                if (game.lineIndex < (game.lineList.Length - 1))
                {
                    dispatcher.Dispatch(GamesEvent.GameEvents.CREDIT_ON_PLUS);
                }
            }

            dispatcher.Dispatch(GamesEvent.GameEvents.RECOVERY_TO_BASE);
        }
        else if (recoveryState.currentScene == (int)ScenesType.SelectGame)
        {
            initBaseGameData();
            initFreeSelectData();
            dispatcher.Dispatch(GamesEvent.GameEvents.RECOVERY_TO_FREE_SELECT);
        }
        else if (recoveryState.currentScene == (int)ScenesType.FreeGame)
        {
            initBaseGameData();
            initFreeSelectData();
            initFreeGameData();
            dispatcher.Dispatch(GamesEvent.GameEvents.RECOVERY_TO_FREE);
        }
        else if (recoveryState.currentScene == (int)ScenesType.GambleGame)
        {
            initBaseGameData();
            initFreeGameData();
            initGambleData();

            // The start-play event goes out before RECOVERY_TO_GAMBLE, and only when the gamble
            // was saved at the bet music stage.
            if (gambleRecovery.gambleState == (int)GambleState.betMusicStage)
            {
                dispatcher.Dispatch(GamesEvent.GameEvents.RECOVERY_START_PLAY_GAMBLE);
            }

            dispatcher.Dispatch(GamesEvent.GameEvents.RECOVERY_TO_GAMBLE);
        }
    }

    /// <summary>
    /// Loads the base record and copies its wins, lines, meters, denom, bet, line, credit, cash and
    /// stops into the shared models. Every other loader runs after it.
    /// </summary>
    private void initBaseGameData()
    {
        // Builds a fresh all-false flag per reel, sized from the strip layout.
        objs.recoveryReels = new bool[strips.reelXCount];
        baseRecovery.setData(plat.loadBaseGameRecoveryData());

        rng.sumWinAmount = baseRecovery.sumWinAmount;
        // The round's lines, which the end of the free games it entered shows again. A gamble
        // total left is the win back from the gamble, already booked there.
        string lines = new string(baseRecovery.winLines).TrimEnd('\0');
        // A line record of only nul characters trims to empty and leaves rng.winLineDatas as it
        // was.
        if (lines.Length > 0)
            rng.winLineDatas = Json.JSONHelper.Deserialize<System.Collections.Generic.List<GameWebSocketServer.ServerResponseWinLineDetail>>(lines);
        // After free games, the backup refers to the same list as the restored lines.
        if (baseRecovery.hadIntoFree)
            rng.backupwinLineDatas = rng.winLineDatas;
        rng.sumGambleAmount = baseRecovery.sumGambleAmount;
        // Both gamble flags follow whether a gamble total was saved. A nonzero total also stops
        // TakeWinAmountCommand from booking the win's meters and history again.
        game.havePlayGamble = game.haveInGambleAndSaveHistory = rng.sumGambleAmount > 0;

        baseHistory.addCredit = baseRecovery.addCredit;
        baseHistory.washCredit = baseRecovery.washCredit;

        game.denomIndex = baseRecovery.denomIndex;
        game.denom = functionSet.Denom[game.denomIndex];

        // Converts the cent limit into credits: limit divided by the denom rounded to 3 places,
        // rounded to 4 places, then converted. For example, 5000 / 0.05 gives 100000.
        game.gambleWinLimit = Convert.ToUInt64(Math.Round(functionSet.MaxDoubleUpCentLimit / (Math.Round(game.denom, 3)), 4));

        game.betIndex = baseRecovery.betIndex;
        game.lineIndex = baseRecovery.line;
        game.line = game.lineList[game.lineIndex];
        // A saved bet index past the list is clamped to the last entry. For example, index 7 with
        // 5 bets becomes 4, and the bet is that entry times the line count.
        if (game.betIndex >= game.betList.Length)
        {
            game.betIndex = (byte)(game.betList.Length - 1);
        }
        game.bet = game.betList[game.betIndex] * game.line;
        game.credit = Convert.ToInt64(baseRecovery.credit);
        game.cash = baseRecovery.cash;

        // The saved recovery state number is cast directly to GameStates, so both enums must share
        // their values.
        state.currentState = (GamesEvent.GameStates)recoveryState.currentState;


        // History time is stamped with the local time of the restart, which the format makes
        // exactly 20 characters.
        baseHistory.time = DateTime.Now.ToString("yyyy/MM/dd  HH:mm:ss").ToCharArray(0, 20);
        baseHistory.beforeCredit = baseRecovery.beforeCredit;
        rng.baseGameRNG = baseRecovery.rng;
        baseHistory.rng = baseRecovery.rng;

    }

    /// <summary>
    /// Restores the free-select choice, then sets the retrigger base to the spin count of the
    /// chosen option. For example, times {5,10,15} with timeIndex 1 give 10.
    /// </summary>
    private void initFreeSelectData()
    {
        selectRecovery.setData(plat.loadSelectRecoveryData());
        rng.freeSpinTimes = selectRecovery.times;
        rng.freeGameMultiplierSelect = selectRecovery.multiplierIndex;
        rng.freeSpinTimeSelect = selectRecovery.timeIndex;
        rng.retriggerBase = rng.freeSpinTimes[rng.freeSpinTimeSelect];

        rng.sumWinAmount = baseRecovery.sumWinAmount;
        rng.sumFreeWinAmount = baseRecovery.sumFreeWinAmount;
        // Called once the sums and the base stops are in place.
        mathService.getRecoveryReelRNG();

    }

    /// <summary>
    /// Loads the free-game record. Everything after the load applies only when the base record says
    /// free games were entered.
    /// </summary>
    private void initFreeGameData()
    {
        objs.recoveryReels = new bool[strips.reelXCount];


        freeRecovery.setData(plat.loadFreeGameRecoveryData());

        if (baseRecovery.hadIntoFree)
        {
            // Copies the base stops element by element into a new array, so the later overwrite of
            // rng.baseGameRNG with the free stops leaves the backup intact.
            rng.backupGameRNG = new uint[rng.baseGameRNG.Length];
            for (byte i = 0; i < rng.backupGameRNG.Length; i++)
            {
                rng.backupGameRNG[i] = rng.baseGameRNG[i];
            }

            mathService.getRecoveryReelRNG();

            rng.sumFreeWinAmount = freeRecovery.win;
            rng.retriggerBase = freeRecovery.retriggerBase;
            // The saved maximum spins replace the chosen option's count only when returning to the
            // free game itself. In the gamble scene the count is left as is.
            if (recoveryState.currentScene == (int)ScenesType.FreeGame)
            {
                rng.freeSpinTimes[rng.freeSpinTimeSelect] = freeRecovery.freeMaxTimes;
            }
            rng.alreadyPlayFreeTimes = freeRecovery.freeCurrentTimes;

            // History is requested while rng.baseGameRNG still holds the base stops. The free
            // stops are put in after it.
            dispatcher.Dispatch(GamesEvent.HistoryEvents.RECOVERY_GET_HISTORY_DATA);


            rng.baseGameRNG = freeRecovery.rng;

            mathService.getFreeRecoveryReelRNG();
        }
    }

    /// <summary>
    /// Loads the gamble record, restores the base stops from the base record, and fills gamble
    /// history from the restored values.
    /// </summary>
    private void initGambleData()
    {
        gambleRecovery.setData(plat.loadGambleRecoveryData());

        rng.backupGameRNG = new uint[baseRecovery.rng.Length];
        for (byte i = 0; i < rng.backupGameRNG.Length; i++)
        {
            rng.backupGameRNG[i] = baseRecovery.rng[i];
        }

        // The current and backup stops are the same array here.
        rng.baseGameRNG = rng.backupGameRNG;
        mathService.getRecoveryReelRNG();

        baseHistory.rng = baseRecovery.rng;


        game.gambleTimesLimit = gambleRecovery.gambleTimeLimit;
        rng.gambleResult = gambleRecovery.gambleResult;
        // Gamble history takes the win before the possible reset below.
        gambleHistory.win = Convert.ToUInt32(rng.sumWinAmount);
        rng.inGambleSumWinAmount = rng.sumWinAmount;
        // Zeroes the win, free and gamble sums when the saved gamble was lost, the times limit is
        // below the maximum, and the state is past the bet music stage.
        if (!rng.gambleResult && game.gambleTimesLimit < game.gambleMaxTimesLimit && gambleRecovery.gambleState != (int)GambleState.betMusicStage)
        {
            rng.sumWinAmount = rng.sumFreeWinAmount = rng.sumGambleAmount = 0;
        }

        rng.gambleSelectIsBlack = gambleRecovery.playerSelectColorIsBlack;

        rng.gamblePokerColor = new uint[1];
        rng.gamblePokerColor[0] = gambleRecovery.cardColor;
        // The gamble total is restored after the reset, so it is kept even when the other sums are
        // zeroed.
        rng.sumGambleAmount = gambleRecovery.gambleWin;

        gambleHistory.gambleTimeLimit = game.gambleTimesLimit;
        gambleHistory.credit = Convert.ToUInt64(game.credit);
        gambleHistory.denom = Convert.ToUInt32(game.denom);
        gambleHistory.gambleWin = Convert.ToUInt32(rng.sumGambleAmount);
    }
}
