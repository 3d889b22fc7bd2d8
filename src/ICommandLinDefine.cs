using UnityEngine;

/// <summary>
/// I command lin define.
/// </summary>
public interface ICommandLinDefine
{
	bool isUsePlatform{ get; set;}

	bool isLog{ get; set;}

	bool isUseWebsocket{ get; set;}

	/// <summary>
	/// This is a string, so any host form is accepted and nothing here validates it.
	/// </summary>
	string ServerIP{ get; set;}

}
