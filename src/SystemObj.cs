/*
 * Holds connection and readiness flags, plus a queue created empty in the constructor.
 * SystemReadyCheck returns true only when PlatformReady and SiganatureCheckReady are both set, and
 * it ignores the websocket flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

using UnityEngine;
public class SystemObj : ISystemObj
{
	 
	public SystemObj (){
		serverLockCommands = new Queue();
	}

	public	 bool IsUseAdminServer
	{
		get;
		set;
	}

	public  bool WebsocketReady {
		get;set;
	}

	public  bool websocketOffLine {
		get;set;
	}

	public string websocketOffLineErrorCode {
		get;
		set;
	}

	public bool PlatformReady{
		get;set;
	}

	public bool SiganatureCheckReady{
		get;set;
	}

	public Queue serverLockCommands {
		get;
		set;
	}

	public bool SystemReadyCheck(){
		bool check = PlatformReady && SiganatureCheckReady ;
		if(check){return true;}
		return false;
	}
	 
}
