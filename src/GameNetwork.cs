/*
 * Plain classes that match the JSON messages sent to and received from the admin server, turned
 * into JSON and back by Json.JSONHelper in DllWebSocket. Each message carries a Type string, and
 * DllWebSocket switches on that string to choose the class. WebsocketState holds the server
 * address and the live connection state. strWebsocketState is a marshalable struct form of the
 * same address fields.
 */
using System;
using System.Threading;
using System.Security.Cryptography;
using WebSocketSharp;

/// <summary>
/// Queued by DllWebSocket.OnOpen, filled with the machine and game IDs, the math version and the
/// four credit and coin meters.
/// </summary>
public class SendLoginData
{
    public SendLoginData(string Type,string MachineID,string GameID,string Version,ulong CreditIn,ulong CreditOut,ulong CoinIn,ulong CoinOut)
    {
        this.Type = Type;
        this.MachineID = MachineID;
        this.GameID = GameID;
        this.Version = Version;
        this.CreditIn = CreditIn;
        this.CreditOut = CreditOut;
        this.CoinIn = CoinIn;
        this.CoinOut = CoinOut;
    }
    public string Type { get; set; }
    public string MachineID { get; set; }
    public string GameID { get; set; }
    public string Version { get; set; }
    public ulong CreditIn { get; set; }
    public ulong CreditOut { get; set; }
    public ulong CoinIn { get; set; }
    public ulong CoinOut { get; set; }

}

/// <summary>
/// Goes through the separate meter queue, so only one is in flight until the server answers with a
/// "Meters" message.
/// </summary>
public class SendMetersData
{
    public SendMetersData(string Type, string MachineID, ulong CreditIn, ulong CreditOut, ulong CoinIn, ulong CoinOut,uint CreditInDenom,uint CreditOutDenom,uint CoinInDenom,uint CoinOutDenom)
    {
        this.Type = Type;
        this.MachineID = MachineID;
        this.CreditIn = CreditIn;
        this.CreditOut = CreditOut;
        this.CoinIn = CoinIn;
        this.CoinOut = CoinOut;
        this.CreditInDenom = CreditInDenom;
        this.CreditOutDenom = CreditOutDenom;
        this.CoinInDenom = CoinInDenom;
        this.CoinOutDenom = CoinOutDenom;
    }
    public string Type { get; set; }
    public string MachineID { get; set; }
    public ulong CreditIn { get; set; }
    public ulong CreditOut { get; set; }
    public ulong CoinIn { get; set; }
    public ulong CoinOut { get; set; }
    public uint CreditInDenom { get; set; }
    public uint CreditOutDenom { get; set; }
    public uint CoinInDenom { get; set; }
    public uint CoinOutDenom { get; set; }
}

public class SendType
{
    public SendType() { }
    public string Type { get; set; }

}

/// <summary>
/// Read first from every incoming message, and its Type decides which full class the message is
/// read into next.
/// </summary>
public class RecvType
{
    public RecvType() { }
    public string Type { get; set; }
   
}

/// <summary>
/// R1 to R5 become a five-element award array in that order.
/// </summary>
public class RecvBonusData
{
    public RecvBonusData() { }
    public string Type { get; set; }
    public uint R1 { get; set; }
    public uint R2 { get; set; }
    public uint R3 { get; set; }
    public uint R4 { get; set; }
    public uint R5 { get; set; }
}

/// <summary>
/// Used for "Login" and "Meters" replies. Only Success, on Login, changes state.
/// </summary>
public class RecvData
{
    public RecvData() { }
    public string Type { get; set; }
    public bool Success { get; set; }
    public string Msg { get; set; }
}

/// <summary>
/// Lock picks between lock and unlock. WebPageID is echoed back in SendLockResponsesData. MachineID
/// is not read by DllWebSocket.
/// </summary>
public class RecvLockData
{
    public RecvLockData() { }
    public string Type { get; set; }
    public int WebPageID { get; set; }
    public int MachineID { get; set; }
    public bool Lock { get; set; }
}

public class SendResponsesData
{
    public SendResponsesData(string Type,bool Success,string Msg)
    {        
        this.Type = Type;
        this.Success = Success;
        this.Msg = Msg;
    }
    public string Type { get; set; }
    public bool Success { get; set; }
    public string Msg { get; set; }
}

public class SendLockResponsesData
{
    public SendLockResponsesData(int WebPageID,string Type, string MachineID, bool Success, string Msg)
    {
        this.WebPageID = WebPageID;
        this.Type = Type;
        this.MachineID = MachineID;
        this.Success = Success;
        this.Msg = Msg;
    }
    public int WebPageID { get; set; }
    public string Type { get; set; }
    public string MachineID { get; set; }
    public bool Success { get; set; }
    public string Msg { get; set; }
}
/// <summary>
/// RTP is at most two chars, cut by DllWebSocket from the selected RTP entry.
/// </summary>
public class SendMachineData
{
    public SendMachineData(string Type, bool Success, string MachineID,ulong Credit,uint Bet,double Denom,string RTP)
    {
        this.Type = Type;
        this.Success = Success;
        this.MachineID = MachineID;
        this.Credit = Credit;
        this.Bet = Bet;
        this.Denom = Denom;
        this.RTP = RTP;
    }
    public string Type { get; set; }
    public bool Success { get; set; }
    public string MachineID { get; set; }
    public ulong Credit { get; set; }
    public uint Bet { get; set; }
    public double Denom { get; set; }
    public string RTP { get; set; }
}

/// <summary>
/// ConnectState stores a ConnectState enum value as an int and is written by DllWebSocket. Neither
/// setData overload touches it, so reloading the address fields keeps the connection status.
/// </summary>
public class WebsocketState : IWebsocketState
{
    public WebsocketState()
    {

    }
    public int[] ServerIP { get; set; }
    public short ServerPort { get; set; }
    public Boolean isUsedWebSocket { get; set; }

    public int ConnectState { get; set; }

    public void setData(strWebsocketState data)
    {
        this.ServerIP = data.ServerIP;
        this.ServerPort = data.ServerPort;
        this.isUsedWebSocket = data.isUsedWebSocket;
    }

    public void setData(IWebsocketState data)
    {
        this.ServerIP = data.ServerIP;
        this.ServerPort = data.ServerPort;
        this.isUsedWebSocket = data.isUsedWebSocket;
    }
}

/// <summary>
/// Laid out sequentially with 4-byte packing, with ServerIP marshalled inline as exactly four ints.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 4)]
public struct strWebsocketState
{
    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
    public int[] ServerIP;
    public short ServerPort;
    public Boolean isUsedWebSocket;

    public strWebsocketState(int[] ServerIP, short ServerPort, Boolean isUsedWebSocket)
    {
        // The array reference is stored, so the struct and the caller share one array.
        this.ServerIP = ServerIP;
        this.ServerPort = ServerPort;
        this.isUsedWebSocket = isUsedWebSocket;
    }

    public strWebsocketState(IWebsocketState data)
    {
        this.ServerIP = data.ServerIP;
        this.ServerPort = data.ServerPort;
        this.isUsedWebSocket = data.isUsedWebSocket;
    }
}
