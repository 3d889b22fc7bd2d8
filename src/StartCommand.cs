using System;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

/// <summary>
/// The start-up on ContextEvent.START: the settings from the command line, the log, the platform and
/// its records, the math, recovery, the signature check, then the game server.
/// </summary>
public class StartCommand : EventCommand
{
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher dispatcher { get; set; }

    [Inject]
    public ICommandLinDefine command { get; set; }

    [Inject]
    public ILogService log { get; set; }

    [Inject]
    public IPlatFormService plat { get; set; }

    [Inject]
    public IMathService mathService { get; set; }

    [Inject]
    public IMathStrips strips { get; set; }

    [Inject]
    public IGameObj objs { get; set; }

    [Inject]
    public IRecoveryGameState recoveryState { get; set; }

    [Inject]
    public ISystemObj systemobj { get; set; }

    [Inject]
    public IWebSocket websocket { get; set; }

    [Inject]
    public IWebsocketState ws_state { get; set; }

    public override void Execute()
    {
        // As a player reads its command line: "-log" turns the log on, the first argument that is
        // not an option is the game server's address.
        string[] args = Environment.GetCommandLineArgs();
        for (int i = 1; i < args.Length; i++)
        {
            if (args[i] == "-log")
                command.isLog = true;
            else if (!args[i].StartsWith("-") && command.ServerIP == null)
                command.ServerIP = args[i];
        }
        // The cabinet always has its platform; the game server is used when an address is given.
        command.isUsePlatform = true;
        command.isUseWebsocket = command.ServerIP != null;

        if (command.isLog)
            log.connect();
        plat.connect();
        mathService.connect();
        // One flag per reel cell, set by the symbols and line boxes as they are drawn.
        objs.symbols = new bool[strips.reelXCount, strips.reelYCount];
        objs.lineBoxs = new bool[strips.reelXCount, strips.reelYCount];

        // What the platform keeps (connect has read the function settings).
        plat.readMenuPwd();
        plat.readAccountingSystemSetting();
        // The accounting page's "use system" switch says whether the accounting system is used.
        systemobj.IsUseAdminServer = ws_state.isUsedWebSocket;
        plat.readMeters();
        plat.ReadCreditMeter();

        recoveryState.setData(plat.loadCurrentGameFlowState());
        if (recoveryState.needRecovery)
        {
            // The recovery restores into the bet, line and denom lists the login brings and
            // replays on the strips, so it runs once both are in (INIT_DONE).
            dispatcher.AddListener(GamesEvent.GameEvents.INIT_DONE, recover);
            Retain();
        }

        dispatcher.Dispatch(SystemEvent.SystemEvents.CACLUTE_SIGANATURE);

        if (command.isUseWebsocket)
        {
            websocket.connect(command.ServerIP);
        }
        else
        {
            systemobj.websocketOffLineErrorCode = "No server address";
            systemobj.websocketOffLine = true;
        }
    }

    private void recover()
    {
        dispatcher.RemoveListener(GamesEvent.GameEvents.INIT_DONE, recover);
        dispatcher.Dispatch(GamesEvent.GameEvents.INIT_RECOVERY_DADA);
        Release();
    }

    /// <summary>
    /// The store redirect; nothing in the game calls for it here.
    /// </summary>
    protected virtual void openStore()
    {
    }
}
