/// <summary>
/// WebSocket client contract: connect to an IP, send meters or text, report per-page responses,
/// mark waiting.
/// </summary>
public interface IWebSocket
{
	void connect(string ServerIP);
	void Dispose();
	void SendData(SendMetersData data);
	void SendData(string data);
	void responseState(int webPageID,string type,bool success,string msg);
	void setWaitResponse();
}
