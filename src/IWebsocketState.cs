/// <summary>
/// Server address as an int array with a short port, usage flag, connect state and two setData
/// sources.
/// </summary>
public interface IWebsocketState
{
	int[] ServerIP { get; set; }
	short ServerPort { get; set; }
	bool isUsedWebSocket { get; set; }
	int ConnectState { get; set; }
	void setData (IWebsocketState data);
	void setData (strWebsocketState data);
}
