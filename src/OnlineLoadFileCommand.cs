/*
 * Sets the start mode in game.iosStartMsg from whether a file named ios.txt exists in the
 * persistent data folder, logging the path and the result first. A missing file gives "fun" and a
 * present file gives "real", but an existing value of "web" is kept either way. The check runs
 * only while the base bundle is still unloaded.
 */
using System;
using System.Collections.Generic;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.api;
using strange.extensions.context.api;
using UnityEngine;
using System.Collections;
using System.IO;


public class OnlineLoadFileCommand : EventCommand
{


	[Inject(ContextKeys.CONTEXT_VIEW)]
	public GameObject contextView { get; set;}

	[Inject]
	public IGameObj objs{ get; set;}

	[Inject]
	public IGameData game{ get; set;}

	[Inject]
	public IWebSocket ws{ get; set;}

	public override void Execute ()
	{
		MonoBehaviour root = contextView.GetComponent<GameBootstrap> ();
		if (objs.baseGameBundle == null)
		{
			root.StartCoroutine(LoadFile());
		}
	}

	public IEnumerator LoadFile(){
		dispatcher.Dispatch (SystemEvent.SystemEvents.INIT_LOG,"LoadFile("+Path.Combine(Application.persistentDataPath, "ios.txt")+")");
		FileInfo mFile = new FileInfo(Path.Combine(Application.persistentDataPath, "ios.txt"));
		dispatcher.Dispatch (SystemEvent.SystemEvents.INIT_LOG,"load file command t.Exists="+ mFile.Exists);
		if (!mFile.Exists) {
			if (game.iosStartMsg == null) {
				game.iosStartMsg = "fun";
			} else {
				if (game.iosStartMsg != null && !game.iosStartMsg.Equals ("web"))
					game.iosStartMsg = "fun";
			}
		} else {
			if (game.iosStartMsg == null) {
				game.iosStartMsg = "real";
			} else {
				if (game.iosStartMsg != null && !game.iosStartMsg.Equals ("web"))
					game.iosStartMsg = "real";
			}
		}


		mFile = null;
		// The mode is already set before this short wait, which only lets the coroutine yield
		// once.
		yield return new WaitForSeconds(0.1f);

	}

}
