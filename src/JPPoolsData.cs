/*
 * Holds jackpot pool IDs, names and amounts in three arrays, plus queues of hit and broadcast
 * messages, a showing flag and the messages now on screen, with no logic of its own.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

public class JPPoolsData : IJPPoolsData
{
    public int[] PoolID { get; set; }
    public string[] PoolName { get; set; }
    public decimal[] PoolAmt { get; set; }

    public MessageQueue hitJPQueue { get; set; }
    public bool showingHitJp { get; set; }
    public MessageQueue brocastJPQueue { get; set; }

    public GameWebSocketServer.ServerRequestJackpotHit currentShowHit { get; set; } // 目前顯示的大獎訊息
    public GameWebSocketServer.ServerRequestJackpotHitBrocast currentShowJPBrocast { get; set; } // 目前顯示的廣播訊息
}
