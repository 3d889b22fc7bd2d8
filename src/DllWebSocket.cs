/*
 * Keeps a WebSocketSharp connection to an admin server, but only when systemobj.IsUseAdminServer
 * is true. connect builds the socket and two send queues, then starts a background thread running
 * Run, which reconnects and sends queued messages. The socket's event handlers change shared state
 * from the socket's own callbacks: ws_state.ConnectState, systemobj.WebsocketReady and the login,
 * ready and meter flags, and Run reads that state. The SendData overloads only serialize to JSON
 * and enqueue. Meter messages use their own queue, which is held back until the server has
 * signalled Ready and has acknowledged the previous meter message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Security.Cryptography;
using WebSocketSharp;
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;

public class DllWebSocket : IWebSocket
{
    private WebSocketSharp.WebSocket ws;
    private System.Security.Cryptography.AesManaged myAes = null;
    String key = string.Empty;

    /// <summary>
    /// False from connect until the Run loop exits after RequestStop.
    /// </summary>
    public bool ThreadWorkDone = true;
    /// <summary>
    /// Lets only one meter message be unacknowledged at a time: Run clears it when it sends one,
    /// and a "Meters" or "Ready" message from the server sets it again.
    /// </summary>
    public bool m_CanSendMeters = true;

    public Thread myThread;
    /// <summary>
    /// Volatile so that the Run thread sees a RequestStop made on another thread.
    /// </summary>
    private volatile bool _shouldStop;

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
    public IFunctionSetting funData { get; set; }

    [Inject]
    public ISystemObj systemobj { get; set; }

    public void connect(String ServerIP)
    {
        if (systemobj.IsUseAdminServer)
        {
            // The endpoint is ServerIP with "/socket" appended, and no subprotocols are requested.
            ws = new WebSocketSharp.WebSocket(ServerIP + "/socket", new string[0]);

            ws.OnOpen += OnOpen;
            ws.OnClose += OnClose;
            ws.OnError += OnError;
            ws.OnMessage += OnMessage;

            // The queues exist only after this call, so every SendData overload needs connect to
            // have run with the admin server enabled.
            sendQueue = new MessageQueue();
            sendMeterQueue = new MessageQueue();

            myAes = new AesManaged();
            byte[] Key = myAes.Key;

            // Starting in DISCONNECT makes the first pass of Run call Connect.
            ws_state.ConnectState = (int)ConnectState.DISCONNECT;
            systemobj.WebsocketReady = false;

            myThread = new Thread(Run);
            ThreadWorkDone = false;
            myThread.Start();
        }
    }

	// Implement IDisposable
	private bool disposed = false;

	public void Dispose()
	{
        // When the admin server is off, Dispose does nothing and the finalizer is not suppressed.
        if (systemobj.IsUseAdminServer)
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
	}
	
	protected virtual void Dispose(bool disposing)
	{
		// Check to see if Dispose has already been called.
		if (!disposed)
		{
			// If disposing equals true, dispose all managed
			// and unmanaged resources.
			if (disposing)
			{
				// Dispose managed resources.
			}
			// Call the appropriate methods to clean up
			// unmanaged resources here.
			// If disposing is false,
			// only the following code is executed.
            if (ws != null)
            {
                ws.Close();

                ws.OnOpen -= OnOpen;
                ws.OnClose -= OnClose;
                ws.OnError -= OnError;
                ws.OnMessage -= OnMessage;
            }

            ws = null;
            myAes = null;

			disposed = true;
		}
	}

	~DllWebSocket()
	{
		Dispose(false);
	}

    /// <summary>
    /// Each connected pass sends at most one general message and at most one meter message, then
    /// sleeps 100 ms, so general traffic tops out at about ten messages a second. In DISCONNECT it
    /// tries to connect and then waits 5 s. In any other state, such as CONNECTING, it polls every
    /// 100 ms.
    /// </summary>
    private void Run()
    {
        while (!_shouldStop)
        {
            if (ws_state.ConnectState == (int)ConnectState.CONNECTED)
            {
                if (ws.IsAlive)
                {
                    // Dequeue returns null when the queue is empty, so an idle pass sends nothing.
                    object message = sendQueue.Dequeue();
                    if (message != null)
                        ws.Send((string)message);

                    // Meter data waits for the Ready handshake and for the server's reply to the
                    // last meter message.
                    if (m_isReady && m_CanSendMeters)
                    {
                        message = sendMeterQueue.Dequeue();
                        if (message != null)
                        {
                            // cleared first: the acknowledgement can come before Send returns
                            m_CanSendMeters = false;
                            ws.Send((string)message);
                        }
                    }
                }
                Thread.Sleep(100);
            }
            else if (ws_state.ConnectState == (int)ConnectState.DISCONNECT)
            {
                Connect();
                // A failed attempt leads through OnClose back to DISCONNECT, so retries come at
                // most once every five seconds.
                Thread.Sleep(5000);
            }
            else
            {
                Thread.Sleep(100);
            }
        }
        ThreadWorkDone = true;
    }

    public void RequestStop()
    {
        _shouldStop = true;
    }

    /// <summary>
    /// The state is set to CONNECTING before the attempt, so Run does not start another one while
    /// this one is pending. OnOpen or OnClose then moves the state on.
    /// </summary>
    private void Connect()
    {
        if (!_shouldStop)
        {
            ws_state.ConnectState = (int)ConnectState.CONNECTING;
            systemobj.WebsocketReady = false;
            ws.Connect();
        }
    }

    void OnOpen(object sender, EventArgs e)
	{
        // Setting CONNECTED lets Run start draining the queues, and the login queued below goes
        // out on its next pass.
        ws_state.ConnectState = (int)ConnectState.CONNECTED;
        systemobj.WebsocketReady = true;

        SendData(new SendLoginData("Login", EEPromData.MachineID.ToString(), EEPromData.GameID.ToString(), game.gameMathVersion, creditMetersData.CreditIn, creditMetersData.CreditOut, creditMetersData.CoinIn, creditMetersData.CoinOut));
	}

    public Boolean m_isLogin = false;
    public Boolean m_isReady = false;
    public void setWaitResponse()
    {
    }
    /// <summary>
    /// Pings are skipped. Every other message is first read only for its Type, then read again into
    /// the class for that type. Types not listed below are ignored.
    /// </summary>
    void OnMessage(object sender, WebSocketSharp.MessageEventArgs e)
	{
        if (e.IsPing)
            return;

        RecvType recvType = new RecvType();
        recvType = Json.JSONHelper.Deserialize<RecvType>(e.Data);

        RecvData recvData = new RecvData();
        RecvBonusData recvBonusData = new RecvBonusData();
        RecvLockData recvLockData = new RecvLockData();

        switch (recvType.Type)
        {
            case "Login":
                
                recvData = Json.JSONHelper.Deserialize<RecvData>(e.Data);
                if (recvData.Success)
                {
                    m_isLogin = true;
                }
                else
                {
                    m_isLogin = false;
                }//end of if recvData.Success
                
                break;
            case "Ready":
                // Ready is acted on only after a successful login. It is answered and then opens
                // the meter queue.
                if (m_isLogin)
                {
                    SendData(new SendResponsesData("Ready", true, "OK!"));

                    m_isReady = true;
                    m_CanSendMeters = true;
                }
                break;
            case "Meters":
                // Only the arrival of this reply matters here: it allows the next queued meter
                // message to be sent.
                recvData = Json.JSONHelper.Deserialize<RecvData>(e.Data);
                m_CanSendMeters = true;
                break;
            case "MachineData":
                // The RTP text is built from the chars of the selected table entry and cut to its
                // first two, so a four-char value keeps only its first two chars and shorter
                // values are sent whole.
                String RTP = new String(funData.GameRTPArray[funData.SelectedGameRTP].GameRTP);
                if (RTP.Length >= 2)
                    RTP = RTP.Substring(0, 2);
                
                SendMachineData machineData = new SendMachineData("MachineData",true,EEPromData.MachineID.ToString(), (UInt64)game.credit, (UInt32)game.bet,game.denom,RTP);
                SendData(machineData);
                break;
            case "Bonus":
                recvBonusData = Json.JSONHelper.Deserialize<RecvBonusData>(e.Data);

                // R1 to R5 are packed in that order into the award array, dispatched as DO_AWARD,
                // and then acknowledged at once.
                UInt32[] Fgame = new UInt32[] { recvBonusData.R1, recvBonusData.R2, recvBonusData.R3, recvBonusData.R4, recvBonusData.R5 };
                dispatcher.Dispatch(SystemEvent.SystemEvents.DO_AWARD, Fgame);
                SendData(new SendResponsesData("Bonus", true, "OK!"));
                break;
            case "Lock":
                recvLockData = Json.JSONHelper.Deserialize<RecvLockData>(e.Data);
                IServerCommandData LockData = new ServerCommandData();
                // webPageID travels with the event so that a later responseState call can answer
                // the same page.
                LockData.webPageID = recvLockData.WebPageID;
                if (recvLockData.Lock)
                    LockData.eventType = GamesEvent.GameEvents.SERVER_LOCK;
                else
                    LockData.eventType = GamesEvent.GameEvents.SERVER_LOCK_CLOSE;
                dispatcher.Dispatch(SystemEvent.SystemEvents.LOCK_MACHINE, LockData);
                break;

        }
	}

    /// <summary>
    /// Only "Lock" replies are built here, and any other type is ignored.
    /// </summary>
    public void responseState(int webPageID,string type,bool success,string msg)
    {
        switch (type)
        {
            case "Lock":
                
                SendData(new SendLockResponsesData(webPageID,"Lock", EEPromData.MachineID.ToString(), success, msg));
                break;
        }
    }

    void OnClose(object sender, WebSocketSharp.CloseEventArgs e)
    {
        // Returning to DISCONNECT makes Run reconnect, and clearing the login flags makes meter
        // sending wait for a new Login and Ready.
        ws_state.ConnectState = (int)ConnectState.DISCONNECT;
        systemobj.WebsocketReady = false;

        m_isLogin = false;
        m_isReady = false;

        // Only the general queue is dropped, so meter messages queued before the close are still
        // sent after the next Ready.
        sendQueue.Clear();
	}

	void OnError(object sender, WebSocketSharp.ErrorEventArgs e)
	{
	}

    private MessageQueue sendQueue = null;
    private MessageQueue sendMeterQueue = null;
    /// <summary>
    /// Every overload serializes with Json.JSONHelper on the caller's thread. Only the
    /// SendMetersData overload uses the meter queue.
    /// </summary>
    public void SendData(SendLoginData data)
    {
        string StringData = Json.JSONHelper.Serialize<SendLoginData>(data);
        sendQueue.Enqueue(StringData);
    }

    public void SendData(SendResponsesData data)
    {
        string StringData = Json.JSONHelper.Serialize<SendResponsesData>(data);
        sendQueue.Enqueue(StringData);
    }

    public void SendData(SendMachineData data)
    {
        string StringData = Json.JSONHelper.Serialize<SendMachineData>(data);
        sendQueue.Enqueue(StringData);
    }

    public void SendData(SendMetersData data)
    {
        string StringData = Json.JSONHelper.Serialize<SendMetersData>(data);
        sendMeterQueue.Enqueue(StringData);
    }

    public void SendData(SendLockResponsesData data)
    {
        string StringData = Json.JSONHelper.Serialize<SendLockResponsesData>(data);
        sendQueue.Enqueue(StringData);
    }
    public void SendData(String data)
    {
    }

}

/// <summary>
/// A FIFO queue guarded by one lock, shared between the callers of SendData and the Run thread.
/// Dequeue returns null when the queue is empty, so a null item cannot be told apart from an empty
/// queue.
/// </summary>
public class MessageQueue : IDisposable
{
    private volatile bool _enabled;
    private Queue<object> myQueue = null;
    private object myQueueLock = null;

    public MessageQueue()
        : base()
    {
        _enabled = true;
        this.myQueue = new Queue<object>();
        this.myQueueLock = new object();
    }

    ~MessageQueue()
    {
        Dispose();
    }

    public void Dispose()
    {
        Close();
    }

    public void Close()
    {
        // After Close, Enqueue silently drops new items, while items already queued can still be
        // taken out or cleared.
        _enabled = false;
    }

    public void Enqueue(object item)
    {
        lock (myQueueLock)
        {
            if (_enabled)
                myQueue.Enqueue(item);
        }
    }

    public object Dequeue()
    {
        lock (myQueueLock)
        {
            return (myQueue.Count > 0) ? myQueue.Dequeue() : null;
        }
    }

    public void Clear()
    {
        lock (myQueueLock)
        {
            this.myQueue.Clear();
        }
    }

    public int Count()
    {
        lock (myQueueLock)
        {
            return myQueue.Count();
        }
    }
}
