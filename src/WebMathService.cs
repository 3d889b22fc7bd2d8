/*
 * Serves the game's math requests by asking the server through the injected IWebSocket instead of
 * computing results locally. Methods that send a request return null or whatever rng currently
 * holds. The server's answer arrives later through the socket's handlers, which fill rng and
 * dispatch the events that continue play. Each request is followed by setWaitResponse, so the
 * socket times out if no answer comes. getMathInfo sets a fixed 5×3 reel layout and one-slot
 * gamble arrays, and the recovery calls return the stored baseGameRNG.
 */
using GameWebSocketServer;
using Json;
using UnityEngine;
public class WebMathService : IMathService
{
    protected uint[] numbers;
    protected uint[] colors;



    public WebMathService()
    {
        

    }

    [Inject]
    public IMathStrips strips { get; set; }
    [Inject]
    public IMathRNG rng { get; set; }
    [Inject]
    public IReelData reelData { get; set; }
    [Inject]
    public IFunctionSetting funData { get; set; }
    [Inject]
    public IGameData game { get; set; }
    [Inject]
    public IWebSocket websocket { get; set; }
    [Inject]
    public IFunctionSetting functionSet { get; set; }
    [Inject]
    public IGameState state { get; set; }
    [Inject]
    public ILogService mylog { get; set; }

    public bool demoModeOn { get; set; }
    public bool awardModeOn { get; set; }
    public string demoModeType { get; set; }
    public uint[] awardRng { get; set; }

    public void connect()
    {
        getMathInfo();
    }

    //! [Read math info]
    public virtual void getMathInfo()
    {
        game.gameMathVersion = "testVersion";

        numbers = new uint[1];
        colors = new uint[1];

        rng.gamblePokerColor = colors;

        //for strip
        strips.reelXCount = 5;
        strips.reelYCount = 3;

        //for reelData.nowIconIndex, stopIndex
        reelData.nowIconIndex = new int[strips.reelXCount];
        reelData.stopIndex = new int[strips.reelXCount];
    }
    //! [Read math info]

    #region BaseGame RNGs
    //! [Bsae Game RNGs]
    /// reel rng, requested from the server
    public uint[] getReelRNG()
    {
        // The request is built from the current game values, and setWaitResponse then arms the
        // timeout for the answer.
        GameWebSocketServer.PlayerRequestGameStart gameStart = new GameWebSocketServer.PlayerRequestGameStart();
        gameStart.Type = "PlayerRequestGameStart";
        gameStart.MathName = functionSet.mathName;
        gameStart.Credit = game.cash;
        gameStart.Line = game.line;
        gameStart.Bet = game.bet;
        gameStart.Denom = game.denom;
        websocket.SendData(JSONHelper.Serialize<GameWebSocketServer.PlayerRequestGameStart>(gameStart));
        websocket.setWaitResponse();

        rng.nowShowIndex = 0;
        // The RNG comes back later: the socket handler stores it and dispatches GET_REEL_RNG.
        return null;
    }

    /// free game reel rng
    public uint[] getFreeReelRNG()
    {
        // Free spins send no request here; only the display index is reset.
        rng.nowShowIndex = 0;

        return null;
    }

    /// recovery reel rng = baseGameRNG
    public uint[] getRecoveryReelRNG()
    {
        // Recovery reuses the stops saved from the last base-game answer.
        rng.nowShowIndex = 0;

        return rng.baseGameRNG;
    }

    /// free game recovery reel rng = baseGameRNG
    public uint[] getFreeRecoveryReelRNG()
    {
        rng.nowShowIndex = 0;
        return rng.baseGameRNG;
    }
    //! [Bsae Game RNGs]
    #endregion

    #region FreeGame RNGs
    //! ==============FreeGame RNGs=================
    public uint[] GetFreeSpinMultipliers()
    {
        GameWebSocketServer.PlayerRequestLuckyGameSelect select = new GameWebSocketServer.PlayerRequestLuckyGameSelect();
        select.Type = "PlayerRequestLuckyGameSelect";
        select.Credit = game.cash;
        select.SelectType = "Multiplier";
        select.SelectIndex = rng.freeGameMultiplierSelect;
        websocket.SendData(JSONHelper.Serialize<GameWebSocketServer.PlayerRequestLuckyGameSelect>(select));
        websocket.setWaitResponse();

        // The select answer handler reads this to store the reply as multipliers rather than as
        // spin counts.
        state.gameSelectState = GamesEvent.GameSelectState.Multiplier;

        return null;
    }

    public int[] GetFreeSpinTimes()
    {
        GameWebSocketServer.PlayerRequestLuckyGameSelect select = new GameWebSocketServer.PlayerRequestLuckyGameSelect();
        select.Type = "PlayerRequestLuckyGameSelect";
        select.Credit = game.cash;
        select.SelectType = "Times";
        select.SelectIndex = rng.freeSpinTimeSelect;
        websocket.SendData(JSONHelper.Serialize<GameWebSocketServer.PlayerRequestLuckyGameSelect>(select));
        websocket.setWaitResponse();

        state.gameSelectState = GamesEvent.GameSelectState.Times;

        // Returns the array as it stands; the new counts arrive later, followed by
        // SHOW_COIN_SELECTED.
        return rng.freeSpinTimes;
    }

    #endregion

 #region Agamble
    //! [gamble]
    public uint[] getGambleCards()
    {
        // Both point at the one-slot arrays created in getMathInfo.
        rng.gamblePokerNumber = numbers;
        rng.gamblePokerColor = colors;

        return rng.gamblePokerColor;
    }

    public void setRecoveryGambleCards()
    {
    }

    public bool getGambleResult(bool isBlack)
    {
        rng.gambleSelectIsBlack = isBlack;

        GameWebSocketServer.PlayerRequestGambleStart gamble = new GameWebSocketServer.PlayerRequestGambleStart();
        gamble.Type = "PlayerRequestGambleStart";
        // If the cash or win value is fractional, Convert.ToInt64 rounds it to the nearest whole
        // number.
        gamble.Credit = System.Convert.ToInt64(game.cash);
        gamble.Win = System.Convert.ToInt64(rng.sumWinAmount);

        if (isBlack)
        {
            gamble.Select = "black";
        }
        else
        {
            gamble.Select = "red";
        }
        Debug.Log("gamble.Select=" + gamble.Select);
        websocket.SendData(JSONHelper.Serialize<GameWebSocketServer.PlayerRequestGambleStart>(gamble));
        websocket.setWaitResponse();

        // Returns the result stored from an earlier answer; this request's result arrives later,
        // followed by ON_GET_GAMBLE_WIN_RESULT.
        return rng.gambleResult;
    }

    public void getBaseHistoryWin(int tableID, int lineIndex, uint[] rngs)
    {
    }

    public void getFreeHistoryWin(int tableID, int lineIndex, uint[] rngs)
    {
    }
    //! [gamble]
#endregion
}
