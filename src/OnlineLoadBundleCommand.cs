/*
 * Starts background loads for the base, free-select, free-game and 16:9 screen asset bundles, each
 * only if its slot in the game objects is still empty. Each load runs as a coroutine on the
 * GameBootstrap component, so Execute returns at once. The loads finish in any order, and each
 * fills its own field when its request completes.
 */
using System.Collections.Generic;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.api;
using strange.extensions.context.api;
using UnityEngine;
using System.Collections;


public class OnlineLoadBundleCommand : EventCommand
{


	[Inject(ContextKeys.CONTEXT_VIEW)]
	public GameObject contextView { get; set;}

	[Inject]
	public IGameObj objs{ get; set;}

	[Inject]
	public IGameData game{ get; set;}

	public override void Execute ()
	{
		// The bootstrap serves as the MonoBehaviour host that the coroutines run on.
		MonoBehaviour root = contextView.GetComponent<GameBootstrap> ();


        if (objs.baseGameBundle == null)
        {
            root.StartCoroutine(LoadBaseBundle("base_game"));
        }

		if (objs.freeSelectBundle == null) {
			root.StartCoroutine (LoadSelectBundle ("free_game_select"));
		}

		if (objs.freeGameBundle == null) {
			root.StartCoroutine (LoadFreeBundle ("free_game"));
		}




        if (objs.screenBundle == null)
        {
         
            root.StartCoroutine(LoadScreenBundle());
        }

	}


	public IEnumerator LoadBaseBundle(string sceneName)
	{	
		dispatcher.Dispatch (SystemEvent.SystemEvents.INIT_LOG, "LoadBaseBundle");
		// The path is built from the scene name and game.language, e.g. base_game with language en
		// gives assets/base_game_en inside the app archive. gameVersion must parse as an int, or
		// int.Parse throws. It is the cache version, so a new number loads a fresh copy instead of
		// the cached one.
		using (WWW www = WWW.LoadFromCacheOrDownload("jar:file://" + Application.dataPath + "!/" + "assets" + "/" + sceneName +"_"+game.language, int.Parse(game.gameVersion)))
		{
			// Yielding the WWW suspends the coroutine until the request finishes; assetBundle is
			// read only after that.
			yield return www;
			dispatcher.Dispatch (SystemEvent.SystemEvents.INIT_LOG, "LoadBaseBundle done");
			objs.baseGameBundle = www.assetBundle;


		}
	}
	public IEnumerator LoadSelectBundle(string sceneName)
	{	
		using (WWW www = WWW.LoadFromCacheOrDownload("jar:file://" + Application.dataPath + "!/" + "assets" + "/" + sceneName +"_"+game.language, int.Parse(game.gameVersion)))
		{
			yield return www;
			objs.freeSelectBundle = www.assetBundle;
		}
	}
	public IEnumerator LoadFreeBundle(string sceneName)
	{	
		using (WWW www = WWW.LoadFromCacheOrDownload("jar:file://" + Application.dataPath + "!/" + "assets" + "/" + sceneName +"_"+game.language, int.Parse(game.gameVersion)))
		{
			yield return www;
			objs.freeGameBundle = www.assetBundle;
		}
	}
	public IEnumerator LoadGambleBundle(string sceneName)
	{	
		using (WWW www = WWW.LoadFromCacheOrDownload("jar:file://" + Application.dataPath + "!/" + "assets" + "/" + sceneName +"_"+game.language, int.Parse(game.gameVersion)))
		{
			yield return www;
			objs.gambleBundle = www.assetBundle;
		}
	}
	public IEnumerator LoadScreenBundle()
	{
		dispatcher.Dispatch (SystemEvent.SystemEvents.INIT_LOG, "LoadScreenBundle");
		// The screen bundle has a fixed name with no language suffix, so one copy serves every
		// language.
		using (WWW www = WWW.LoadFromCacheOrDownload("jar:file://" + Application.dataPath + "!/" + "assets" + "/" + "screen_16_9", int.Parse(game.gameVersion)))
		{
			yield return www;
			 dispatcher.Dispatch (SystemEvent.SystemEvents.INIT_LOG, "LoadScreenBundle done");
			objs.screenBundle = www.assetBundle;
		}
	}



}
