/*
 * Holds a web page ID and a game event type as settable values, with no logic.
 */
using UnityEngine;

/// <summary>
/// 透過GameServerBridge裡的server來繞過consumer,不讓view和server掛勾 
/// </summary>
public class ServerCommandData : IServerCommandData
{

	public ServerCommandData ()
	{
	}

	public int webPageID {
		get;
		set;
	}

	public GamesEvent.GameEvents eventType {
		get;
		set;
	}
}
