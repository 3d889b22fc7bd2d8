/*
 * Runs the client side of a game session with a server over a WebSocket, and every message in both
 * directions is DES-encrypted and Base64-encoded. connect opens the socket and starts
 * responseThreadMethod as a Unity coroutine. The socket callbacks only queue raw text into
 * dataQueue; on each 0.5 s tick the coroutine decrypts one message, reads its Type and hands it to
 * a handler, which fills the injected game, rng, strip or jackpot data and dispatches an event.
 * Startup is a chain: OnOpen sends the login, the login answer sets up bets and denominations and
 * asks for strips, and the strip answer fills the reel strips. Each request arms a timeout through
 * setWaitResponse that the coroutine counts down, and a failed answer, a timeout, a close and an
 * error all reset the same shared state and flag the link offline.
 */
using GameWebSocketServer;
using static GamesEvent;
using Json;
using LitJson;
using Platform;
using static ReelEvent;
using static SystemEvent;
using strange.extensions.context.api;
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.signal.impl;
using System;
using System.Collections;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using UnityEngine;
using WebSocketSharp;

public class OnlineWebSocket : IWebSocket
{
    //----------------------
    // Protected member data

    private MonoBehaviour root;
    /// <summary>
    /// Handle of the running responseThreadMethod coroutine, which connect starts on root.
    /// </summary>
    private IEnumerator loop;
    private IEnumerator sendLoop;
    private WebSocket ws;
    private AesManaged myAes;
    private string key = string.Empty;
    /// <summary>
    /// Set by the first Dispose(bool) pass, so a later call from Dispose or the finalizer does not
    /// close anything twice.
    /// </summary>
    private bool disposed = false;

    // websocket 監聽 + 客戶端通信 Thread
    public Thread myThread;
    // 執行狀態
    private volatile bool _shouldStop;
    // 發送訊息queue
    MessageQueue sendQueue;
    // 收到訊息queue
    MessageQueue dataQueue;

    // login
    public bool m_isLogin;
    /// <summary>
    /// Every close path below resets this and m_isLogin to false.
    /// </summary>
    public bool m_isReady;
    // 正在進行連線中
    bool connecting = false;
    public bool m_CanSendMeters = true;

    // wait response count
    float waitTime;
    /// <summary>
    /// Each coroutine tick subtracts 0.5 from waitTime and then waits 0.5 s, so 60 runs out after
    /// 120 ticks, about one minute.
    /// </summary>
    float waitTimeLimit = 60f;
    /// <summary>
    /// True while a request is waiting for its answer; setWaitResponse sets it, and a successful
    /// answer or the timeout clears it.
    /// </summary>
    bool waitResponse;

    public OnlineWebSocket()
    {
    }

    //----------------------
    // Injection

    [Inject(ContextKeys.CONTEXT_VIEW)]
    public GameObject contextView { get; set; }
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher dispatcher { get; set; }
    [Inject]
    public IWebsocketState ws_state { get; set; }
    [Inject]
    public ILogService log { get; set; }
    [Inject]
    public ICommandLinDefine command { get; set; }
    [Inject]
    public IEEPROMData EEPromData { get; set; }
    [Inject]
    public ICreditMeters creditMetersData { get; set; }
    [Inject]
    public IGameData game { get; set; }
    [Inject]
    public IPlayerData player { get; set; }
    [Inject]
    public IFunctionSetting functionSet { get; set; }
    [Inject]
    public IMathStrips strips { get; set; }
    [Inject]
    public IMathRNG rng { get; set; }
    [Inject]
    public IGameObj objs { get; set; }
    [Inject]
    public IGameState state { get; set; }
    [Inject]
    public ISystemObj systemobj { get; set; }
    [Inject]
    public IJPPoolsData jpPools { get; set; }

	//=============================================================================

	public void connect(string ServerIP)
	{
        // The "/User" path is appended to the given address, so ServerIP should hold only the
        // scheme, host and port.
        ws = new WebSocket(ServerIP + "/User");
        // The connect and close handshakes wait at most 10 seconds.
        ws.WaitTime = TimeSpan.FromSeconds(10);
        ws.OnOpen += OnOpen;
        ws.OnClose += OnClose;
        ws.OnError += OnError;
        ws.OnMessage += OnMessage;
       
        // Created before ws.Connect because OnOpen, OnMessage and the close handlers use these
        // queues as soon as the socket raises events.
        sendQueue = new MessageQueue();
        dataQueue = new MessageQueue();
        myAes = new AesManaged();

        var byte_key = myAes.Key;

        // The link counts as down until OnOpen marks it connected.
        ws_state.ConnectState = (int)ConnectState.DISCONNECT;
        systemobj.WebsocketReady = false;
        // On success OnOpen fires and sends the login request; on failure OnError or OnClose flags
        // the link offline.
        ws.Connect();
        dispatcher.Dispatch(SystemEvents.INIT_LOG, "OnlineWebSocket ws.connect()");

        // A coroutine needs a MonoBehaviour host. Running it on GameBootstrap keeps all message
        // handling, data writes and dispatches on Unity's main thread rather than on the socket's
        // callback thread.
        root = contextView.GetComponent<GameBootstrap>();
        loop = responseThreadMethod();
        root.StartCoroutine(loop);
    }

    // Implement IDisposable
    //-----------------------------------------------------------------------------

    public void Dispose()
    {
        // When systemobj.IsUseAdminServer is false, this call does nothing and the socket stays as
        // it is.
        if (systemobj.IsUseAdminServer)
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    /// <summary>
    /// disposing is true when called from Dispose and false when called from the finalizer. Both
    /// paths close the socket and drop the AES object, and the disposed flag turns a repeat call
    /// into a no-op.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (!this.disposed)
        {
            if (disposing)
            {
                // Free other state (managed objects).
            }
            // Close socket (none when connect was never called)
            if (ws != null) ws.Close();
            ws = null;

            // Free AES
            myAes = null;

            // Note disposing has been done.
            disposed = true;
        }
    }
    ~OnlineWebSocket()
    {
        Dispose(false);
    }

    /// <summary>
    /// Each pass handles at most one queued message, then advances the response timeout, then
    /// yields for 0.5 s. A backlog of five messages therefore takes about 2.5 s to clear. The loop
    /// ends only after RequestStop.
    /// </summary>
    IEnumerator responseThreadMethod()
    {
        while (!_shouldStop)
        {
            if (dataQueue.Count() > 0)
            {
                string originalMsg = (string)dataQueue.Dequeue();

                string json = Decryptor(originalMsg);

                // The first parse reads only the Type field to pick the message class; the same
                // text is then parsed again into that class. A Type that matches no case is
                // dropped.
                RecvType recvType = new RecvType();
                recvType = JSONHelper.Deserialize<RecvType>(json);
                switch (recvType.Type)
                {
                    case "ServerResponseLogin":
                        ServerResponseLogin responseLoginData = JsonMapper.ToObject<ServerResponseLogin>(json);
                        dispatcher.Dispatch(SystemEvents.INIT_LOG, "Login " + responseLoginData.Success);
                        if (responseLoginData.Success)
                        {

                            initGameSetting(responseLoginData);

                            waitResponse = false;
                        }
                        else
                        {
                            // A failed answer ends the session: OnClose(string) records the
                            // server's ErrCode as the offline reason and empties both queues,
                            // which drops any message still waiting.
                            OnClose(responseLoginData.ErrCode);
                            dispatcher.Dispatch(SystemEvents.INIT_LOG, responseLoginData.ErrCode);
                        }
                        break;
                    case "ServerResponseStrip":
                        ServerResponseStrip stripResponse = JsonMapper.ToObject<ServerResponseStrip>(json);
                        dispatcher.Dispatch(SystemEvents.INIT_LOG, "Math " + stripResponse.Success);
                        if (stripResponse.Success)
                        {
                            initStrips(stripResponse);
                            waitResponse = false;
                        }
                        else
                        {
                            OnClose(stripResponse.ErrCode);
                            dispatcher.Dispatch(SystemEvents.INIT_LOG, stripResponse.ErrCode);
                        }
                        break;
                    case "ServerResponseGameStart":
                        ServerResponseGameStart rngResponse = JSONHelper.Deserialize<ServerResponseGameStart>(json);
                        if (rngResponse.Success)
                        {
                            getRNG(rngResponse);
                            waitResponse = false;
                        }
                        else
                        {
                            OnClose(rngResponse.ErrCode);

                            systemobj.websocketOffLineErrorCode = rngResponse.ErrCode;
                            dispatcher.Dispatch(SystemEvents.INIT_LOG, rngResponse.ErrCode);
                        }
                        break;
                    case "ServerResponseGameStartForTest":
                        ServerResponseGameStartForTest rngResponseForTest = JSONHelper.Deserialize<ServerResponseGameStartForTest>(json);
                        if (rngResponseForTest.Success)
                        {
                            getTestRNG(rngResponseForTest);
                            waitResponse = false;
                        }
                        else
                        {
                            OnClose(rngResponseForTest.ErrCode);

                            systemobj.websocketOffLineErrorCode = rngResponseForTest.ErrCode;
                            dispatcher.Dispatch(SystemEvents.INIT_LOG, rngResponseForTest.ErrCode);
                        }
                        break;
                    case "ServerResponseLuckyGameSelect":
                        ServerResponseLuckyGameSelect select = JsonMapper.ToObject<ServerResponseLuckyGameSelect>(json);
                        if (select.Success)
                        {
                            getSelectRNG(select);
                            waitResponse = false;
                        }
                        else
                        {
                            OnClose(select.ErrCode);
                            dispatcher.Dispatch(SystemEvents.INIT_LOG, select.ErrCode);
                        }
                        break;
                    case "ServerResponseGambleStart":
                        ServerResponseGambleStart gambleResponse = JSONHelper.Deserialize<ServerResponseGambleStart>(json);
                        if (gambleResponse.Success)
                        {
                            getGambleRNG(gambleResponse);
                            waitResponse = false;
                        }
                        else
                        {
                            OnClose(gambleResponse.ErrCode);
                            dispatcher.Dispatch(SystemEvents.INIT_LOG, gambleResponse.ErrCode);
                        }     
                        break;
                    // Server-pushed messages like this one are not answers to a request, so
                    // waitResponse is left alone.
                    case "ServerRequestInfoMsg":
                        ServerRequestInfoMsg infoMsg = JSONHelper.Deserialize<ServerRequestInfoMsg>(json);
                        if (infoMsg.Success)
                        {
                            getServerInfo(infoMsg);
                        }
                        else
                        {
                            OnClose(infoMsg.ErrCode);

                            dispatcher.Dispatch(SystemEvents.INIT_LOG, infoMsg.ErrCode);
                        }
                        break;
                    // The three jackpot pushes carry no Success flag and are passed on as
                    // received.
                    case "ServerRequestJackpotInfo":
                        ServerRequestJackpotInfo pools = JsonMapper.ToObject<ServerRequestJackpotInfo>(json);
                        getPoolDatas(pools);
                        break;
                    case "ServerRequestJackpotHit":
                        ServerRequestJackpotHit hitData = JSONHelper.Deserialize<ServerRequestJackpotHit>(json);
                        getJPHitData(hitData);
                        break;
                    case "ServerRequestJackpotHitBrocast":
                        ServerRequestJackpotHitBrocast brocast = JSONHelper.Deserialize<ServerRequestJackpotHitBrocast>(json);
                        getJPHitBrocastData(brocast);
                        break;
                }
            }

            // The countdown runs on every tick, including ticks that handled a message of another
            // type.
            if (waitResponse)
            {
                waitTime -= 0.5f;

                if (waitTime <= 0f)
                {
                    waitResponse = false;
                    // A timeout is handled like a failed answer: the link goes offline with this
                    // text as its error code.
                    OnClose("Server no response.");
                }
            }
            yield return new WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// Only the coroutine stops, at its next loop check after the current 0.5 s wait; the socket
    /// stays open.
    /// </summary>
    public void RequestStop()
    {
        _shouldStop = true;
    }

    /// <summary>
    /// Marks the link up and starts the startup chain. It sends a login built from the player data
    /// with a fixed game version, then arms the timeout for the login answer.
    /// </summary>
    private void OnOpen(System.Object sender, EventArgs e)
    {
        ws_state.ConnectState = (int)ConnectState.CONNECTED;
        systemobj.WebsocketReady = true;
        dispatcher.Dispatch(SystemEvents.INIT_LOG, "ws OnOpen");
        // send login data
        PlayerReqestLogin loginData = new PlayerReqestLogin();
        loginData.Type = "PlayerReqestLogin";
        loginData.Account = player.playerAccount;
        loginData.Password = player.playerPassword;
        loginData.GameID = player.playGameID;
        loginData.WebID = player.playerWebID;
        loginData.ClientIP = player.playerIP;
        loginData.GameVer = "V.1";
        SendData(JSONHelper.Serialize<PlayerReqestLogin>(loginData));
        setWaitResponse();
    }

    // wait server response
    public void setWaitResponse()
    {
        waitResponse = true;
        waitTime = waitTimeLimit;
    }

    //------------------------------------------

    private void OnMessage(System.Object sender, MessageEventArgs e)
    {
        dataQueue.Enqueue(e.Data);
    }

    public void responseState(int webPageID,string type , bool success , string msg)
    {

    }

    /// <summary>
    /// The four OnClose and OnError handlers do the same reset and differ only in the offline
    /// reason they record. This one leaves the previous websocketOffLineErrorCode unchanged.
    /// </summary>
    private void OnClose()
    {
        ws_state.ConnectState = (int)ConnectState.DISCONNECT;
        systemobj.WebsocketReady = false;
        m_isLogin = false;
        m_isReady = false;
        sendQueue.Clear();
        dataQueue.Clear();

        systemobj.websocketOffLine = true;
    }

    private void OnClose(string errorMsg)
    {
        ws_state.ConnectState = (int)ConnectState.DISCONNECT;
        systemobj.WebsocketReady = false;
        m_isLogin = false;
        m_isReady = false;
        sendQueue.Clear();
        dataQueue.Clear();

        systemobj.websocketOffLine = true;
        // This overload records the caller's text, which is either a server ErrCode or the timeout
        // message.
        systemobj.websocketOffLineErrorCode = errorMsg;
    }

    private void OnClose(System.Object sender, CloseEventArgs e)
    {
        ws_state.ConnectState = (int)ConnectState.DISCONNECT;
        systemobj.WebsocketReady = false;
        m_isLogin = false;
        m_isReady = false;
        sendQueue.Clear();
        dataQueue.Clear();

        systemobj.websocketOffLine = true;
        systemobj.websocketOffLineErrorCode = "Link OnClose";
    }

	private void OnError(System.Object sender, ErrorEventArgs e)
	{
        ws_state.ConnectState = (int)ConnectState.DISCONNECT;
        systemobj.WebsocketReady = false;
        m_isLogin = false;
        m_isReady = false;
        sendQueue.Clear();
        dataQueue.Clear();

        systemobj.websocketOffLine = true;
        systemobj.websocketOffLineErrorCode = "Link OnError";
    }

    public void SendData(SendMetersData data)
    {
    }

    /// <summary>
    /// Encrypts the text and sends it at once on the caller's thread; sendQueue is not used.
    /// </summary>
    public void SendData(string data)
    {
        ws.Send(Encryptor(data));
    }

    /// <summary>
    /// Applies the login answer: credits, language, the line and bet lists with their defaults, the
    /// limits and the denominations. It then sends the strip request, which is the next startup
    /// step.
    /// </summary>
    private void initGameSetting(ServerResponseLogin loginData)
    {
        // credit
        game.cash = loginData.Msg.PlayerCredit;
        // display language (names the bundles and picks the message texts)
        game.language = loginData.Msg.Language;
        // Lines
        game.lineList = loginData.Msg.Lines;
        game.lineIndex = (byte)loginData.Msg.DefaultLineIndex;
        game.line = game.lineList[game.lineIndex];
        // Bets
        game.betList = loginData.Msg.Bets;
        game.betIndex = (byte)loginData.Msg.DefaultBetIndex;
        // The total bet is the per-line bet times the number of lines: Bets [1, 2, 5] with index 2
        // and 5 lines gives 25.
        game.bet = game.betList[game.betIndex] * game.line;
        // MaxCentLimit
        functionSet.MaxCentLimit = loginData.Msg.CreditLimit;
        // MaxDoubleUpCentLimit
        functionSet.MaxDoubleUpCentLimit = loginData.Msg.GambleLimit;
        // MaxtHandPayCentLimit
        functionSet.MaxtHandPayCentLimit = loginData.Msg.WinLimit;
        // Denom
        functionSet.Denom = loginData.Msg.Denoms;
        game.denomIndex = System.Convert.ToByte(loginData.Msg.DefaultDenomIndex);
        game.denom = functionSet.Denom[game.denomIndex];
        // Converts cash into whole credits at the chosen denomination. Cash 12.5 at denom 0.05
        // gives 250. Cash 1.0 at denom 0.3 gives 3.3333, which floors to 3. Rounding to 4 places
        // first stops a quotient a hair under a whole number from flooring one credit short.
        game.credit = System.Convert.ToInt64(Math.Floor(Math.Round((game.cash / Math.Round(game.denom, 3)), 4)));
        // DenomSelection
        functionSet.DenomSelection = new bool[functionSet.Denom.Length];
        for (byte i = 0; i < functionSet.DenomSelection.Length; i++)
        {
            functionSet.DenomSelection[i] = true;
        }
        //set double up limit time
        game.gambleMaxTimesLimit = (byte)loginData.Msg.GambleTimes;
        // The remaining gamble count starts at the maximum.
        game.gambleTimesLimit = game.gambleMaxTimesLimit;

        //set Dou.WinLimit
        game.gambleWinLimit = Convert.ToUInt64(Math.Round((functionSet.MaxDoubleUpCentLimit / Math.Round(game.denom, 3)),4));
        player.playerIsUseJackpot = loginData.isUseJackpot;
        player.playerCurrencyRatio = loginData.CurrencyRatio;

        // jackpot pool
        if (loginData.JackpotInfo != null)
        {
            jpPools.PoolID = loginData.JackpotInfo.PoolID;
            jpPools.PoolName = loginData.JackpotInfo.PoolName;
            jpPools.PoolAmt = loginData.JackpotInfo.PoolAmt;
        }
        
        // The strip request carries game.gameID, and setWaitResponse then arms the timeout for its
        // answer.
        PlayerRequestStrip stripData = new PlayerRequestStrip();
        stripData.Type = "PlayerRequestStrip";
        stripData.GameID = game.gameID;
        SendData(JSONHelper.Serialize<PlayerRequestStrip>(stripData));
        this.dispatcher.Dispatch(GameEvents.GET_BUNDLE);
        setWaitResponse();
    }

    /// <summary>
    /// The strip answer lists the base-game strips first and the free-game strips second.
    /// StripCount 10 gives MathIdx 5, so Strips[0..4] go to the base list and Strips[5..9] to the
    /// free list. The strips are appended to the existing lists.
    /// </summary>
    private void initStrips(ServerResponseStrip stripsData)
    {
        //---------------
        // Strips
        //---------------

        //mathlName
        functionSet.mathName = stripsData.Msg.MathName;

        //gameRTP
        functionSet.GameRTPCount = 1;
        // Exactly one RTP entry is kept: the server's RTP text as characters.
        functionSet.GameRTPArray = new CharArray[functionSet.GameRTPCount];
        functionSet.GameRTPArray[0].GameRTP = stripsData.Msg.RTP.ToCharArray();
        for (byte i = 0, MathIdx = (byte)(stripsData.Msg.StripCount / 2); i < MathIdx; i++)
        {
            strips.baseGameStripList.Add(stripsData.Msg.Strips[i]);
            strips.freeGameStripList.Add(stripsData.Msg.Strips[i + MathIdx]);
        }
        strips.strSymbolID = stripsData.Msg.SymbolID;
        // Flags that the strips are loaded.
        objs.strips = true;
    }

    /// <summary>
    /// Stores the server's spin result and clears waitRNG before the reels are told to fetch it.
    /// </summary>
    private void getRNG(ServerResponseGameStart rngData)
    {
        rng.baseGameRNG = rngData.Msg.RNG;
        rng.winLineDatas = rngData.Msg.WinLines;
        rng.gameSeqNum = rngData.Msg.GameSerialNumber;
        rng.waitRNG = false;
        // The stops are saved before the reels show them: a restart replays them (a free spin is
        // saved once settled).
        if (state.currentScene == GameScenes.BASE_GAME)
            this.dispatcher.Dispatch(RecoveryEvents.SAVE_BASE_DATA);
        this.dispatcher.Dispatch(ReelEvents.GET_REEL_RNG);
    }

    /// <summary>
    /// Works like getRNG but skips the base-game recovery save.
    /// </summary>
    private void getTestRNG(ServerResponseGameStartForTest rngData)
    {
        rng.baseGameRNG = rngData.Msg.RNG;
        rng.winLineDatas = rngData.Msg.WinLines;
        rng.gameSeqNum = rngData.Msg.GameSerialNumber;
        rng.waitRNG = false;
        this.dispatcher.Dispatch(ReelEvents.GET_REEL_RNG);
    }

    /// <summary>
    /// state.gameSelectState is set by the math service when it sends the select request, and it
    /// tells which kind of answer this is.
    /// </summary>
    private void getSelectRNG(ServerResponseLuckyGameSelect select)
    {
        if (state.gameSelectState == GameSelectState.Multiplier)
        {
            rng.freeGameMultipliers = select.Msg.RNG;
            this.dispatcher.Dispatch(DrawEvents.SHOW_INGOT_SELECTED);
        }
        else
        {
            // Copies the uint values into an int array. retriggerBase then takes the entry at the
            // player's earlier choice: RNG [8, 10, 15] with freeSpinTimeSelect 1 gives 10. An
            // index past the end throws.
            rng.freeSpinTimes = new int[select.Msg.RNG.Length];
            for (byte i = 0; i < select.Msg.RNG.Length; i++)
            {
                rng.freeSpinTimes[i] = (int)select.Msg.RNG[i];
            }
            rng.retriggerBase = rng.freeSpinTimes[rng.freeSpinTimeSelect];
            this.dispatcher.Dispatch(DrawEvents.SHOW_COIN_SELECTED);
        }
    }

    private void getGambleRNG(ServerResponseGambleStart gamble)
    {
        // The card goes into slot 0 of gamblePokerColor, the one-slot array that the math service
        // sets up.
        rng.gamblePokerColor[0] = gamble.Msg.Card;
        rng.gambleResult = gamble.Msg.Result;
        UnityEngine.Debug.Log("card=" + gamble.Msg.Card + ",Result=" + gamble.Msg.Result);
        this.dispatcher.Dispatch(GameEvents.ON_GET_GAMBLE_WIN_RESULT);
    }

    private void getServerInfo(ServerRequestInfoMsg info)
    {
        dispatcher.Dispatch(SystemEvents.INIT_LOG, "ServerRequestInfoMsg:" + info.Msg);
    }

    private void getPoolDatas(ServerRequestJackpotInfo pools)
    {
        jpPools.PoolID = pools.PoolID;
        jpPools.PoolName = pools.PoolName;
        jpPools.PoolAmt = pools.PoolAmt;
        this.dispatcher.Dispatch(GameEvents.ON_GET_JP_POOL);
    }

    /// <summary>
    /// Hits are queued one entry per message, and one ON_GET_HIT_JP event is raised for each.
    /// </summary>
    private void getJPHitData(ServerRequestJackpotHit hitData)
    {
        if (jpPools.hitJPQueue == null)
        {
            jpPools.hitJPQueue = new MessageQueue();
        }
        jpPools.hitJPQueue.Enqueue(hitData);
        this.dispatcher.Dispatch(GameEvents.ON_GET_HIT_JP);
    }

    private void getJPHitBrocastData(ServerRequestJackpotHitBrocast brocast)
    {
        if (jpPools.brocastJPQueue == null)
        {
            jpPools.brocastJPQueue = new MessageQueue();
        }
        jpPools.brocastJPQueue.Enqueue(brocast);
        this.dispatcher.Dispatch(GameEvents.ON_GET_JP_BROCAST);
    }

    /// <summary>
    /// The key and IV come from fixed ASCII strings. Each string is hashed with MD5, and
    /// convert16To8ByteXor folds the 16-byte hash into the 8 bytes DES needs. DES runs with the
    /// provider's defaults, CBC mode with PKCS7 padding, and the cipher bytes are returned as
    /// Base64. Decryptor must derive the same key and IV, or the server's text cannot be read.
    /// </summary>
    private string Encryptor(string data)
    {
        Byte[] originalBytes = System.Text.Encoding.UTF8.GetBytes(data);
        Byte[] deskey = System.Text.Encoding.ASCII.GetBytes("<DES_KEY_PLACEHOLDER>");
        Byte[] desIV = System.Text.Encoding.ASCII.GetBytes("<DES_IV_PLACEHOLDER>");

        using MD5CryptoServiceProvider md5Encoder = new MD5CryptoServiceProvider();

        byte[] keyByte = convert16To8ByteXor(md5Encoder.ComputeHash(deskey));
        byte[] ivByte = convert16To8ByteXor(md5Encoder.ComputeHash(desIV));

        using DESCryptoServiceProvider DES = new DESCryptoServiceProvider();

        using ICryptoTransform DESEncrypt = DES.CreateEncryptor(keyByte, ivByte);
        byte[] _result = DESEncrypt.TransformFinalBlock(originalBytes, 0, originalBytes.Length);

        Console.WriteLine("En= " + _result);
        return System.Convert.ToBase64String(_result);
    }

    /// <summary>
    /// The exact reverse of Encryptor: Base64 to bytes, DES decryption with the same derived key
    /// and IV, then UTF-8 to text. Input that is not Base64 throws FormatException, and bad padding
    /// throws CryptographicException.
    /// </summary>
    private string Decryptor(string data)
    {
        Byte[] originalBytes = Convert.FromBase64String(data);
        Byte[] deskey = System.Text.Encoding.ASCII.GetBytes("<DES_KEY_PLACEHOLDER>");
        Byte[] desIV = System.Text.Encoding.ASCII.GetBytes("<DES_IV_PLACEHOLDER>");

        using MD5CryptoServiceProvider md5Encoder = new MD5CryptoServiceProvider();

        byte[] keyByte = convert16To8ByteXor(md5Encoder.ComputeHash(deskey));
        byte[] ivByte = convert16To8ByteXor(md5Encoder.ComputeHash(desIV));

        using DESCryptoServiceProvider DES = new DESCryptoServiceProvider();

        using ICryptoTransform DESDecrypt = DES.CreateDecryptor(keyByte, ivByte);
        byte[] _result = DESDecrypt.TransformFinalBlock(originalBytes, 0, originalBytes.Length);
        Console.WriteLine("Dec= " + _result);
        return System.Text.Encoding.UTF8.GetString(_result);
    }

    /// <summary>
    /// Expects a 16-byte MD5 hash and returns output byte i = input[i] XOR input[i + 8] for i from
    /// 0 to 7. For example, input bytes 0x0F and 0xF0 give 0xFF.
    /// </summary>
    public byte[] convert16To8ByteXor(byte[] byteToConvert16)
    {
        byte[] mReturnByte = new byte[8];
        for (int i = 0; i < (byteToConvert16.Length / 2); i++)
        {
            mReturnByte[i] = (byte)(byteToConvert16[i] ^ byteToConvert16[i + 8]);
        }
        return mReturnByte;
    }
}
