/*
 * System readiness flags for admin server, websocket, platform and signature checks, a combined
 * SystemReadyCheck, and an untyped queue of server lock commands.
 */
using System.Collections;

public interface ISystemObj
{
    bool IsUseAdminServer { get; set; }
    bool WebsocketReady { get; set; }
    bool websocketOffLine { get; set; }
    string websocketOffLineErrorCode { get; set; }
    bool PlatformReady { get; set; }
    bool SiganatureCheckReady { get; set; }

    bool SystemReadyCheck();
    Queue serverLockCommands { get; set; }
}
