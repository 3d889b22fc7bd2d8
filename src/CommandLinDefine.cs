/*
 * Holds four settable startup switches and a server address string, with no logic.
 */
using UnityEngine.UI;
using UnityEngine;

public class CommandLinDefine : ICommandLinDefine {

	public CommandLinDefine (){
	}

	public bool isUsePlatform {
		get;
		set;
	}

	public bool isLog {
		get;
		set;
	}

	public bool isUseWebsocket {
		get;
		set;
	}

	public string ServerIP {
		get;
		set;
	}
}
