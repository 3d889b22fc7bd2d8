/// <summary>
/// Jackpot pools as parallel arrays of id, name and decimal amount, plus queues and current items
/// for hit and broadcast displays.
/// </summary>
public interface IJPPoolsData
{
	int[] PoolID { get; set; }
	string[] PoolName { get; set; }
	decimal[] PoolAmt { get; set; }
	MessageQueue hitJPQueue { get; set; }
	bool showingHitJp { get; set; }
	MessageQueue brocastJPQueue { get; set; }
	GameWebSocketServer.ServerRequestJackpotHit currentShowHit { get; set; }
	GameWebSocketServer.ServerRequestJackpotHitBrocast currentShowJPBrocast { get; set; }
}
