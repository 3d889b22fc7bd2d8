/*
 * Switches the game between its Unity scenes in answer to scene-change and recovery events.
 * Execute picks a branch by event type. Most branches record in state.lastScene where the player
 * came from, make sure the asset bundles the target scene reads are loaded, and then call
 * Application.LoadLevel. loadBundle keeps each bundle in a field of the shared IGameObj, so a
 * bundle is read from disk once and reused by later changes. Entering the free or base game also
 * clears that scene's all-objects-initialized flag before the level loads.
 */
using System;
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

public class ChangeSceneCommand : EventCommand
{
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher dispatcher { get; set; }
	
	[Inject]
	public IGameState state { get; set; }
	
	[Inject]
	public IGameObj objs { get; set; }
	
	[Inject]
	public IGameData game { get; set; }
	
	public override void Execute()
	{
		// Recovery branches load more bundles than the matching plain change. For example,
		// RECOVERY_TO_FREE also loads free_game_select and base_game, which CHANGE_FREE leaves to
		// earlier changes.
		if (evt.type.Equals(GamesEvent.GameEvents.CHANGE_FREE_SELECT))
		{
			state.lastScene = GamesEvent.GameScenes.BASE_GAME;
			this.loadBundle("free_game_select");
			this.loadBundle("free_game");
			Application.LoadLevel("FreeGameSelectScene");
		}
		else if (evt.type.Equals(GamesEvent.GameEvents.RECOVERY_TO_FREE))
		{
			state.lastScene = GamesEvent.GameScenes.FREE_GAME_SELECT;
			this.loadBundle("free_game_select");
			this.loadBundle("base_game");
			this.loadBundle("free_game");
			objs.freeAllObjinitDone = false;
			
			Application.LoadLevel("FreeGameScene");
		}
		else if (evt.type.Equals(GamesEvent.GameEvents.RECOVERY_TO_FREE_SELECT))
		{
			state.lastScene = GamesEvent.GameScenes.BASE_GAME;
			this.loadBundle("free_game_select");
			this.loadBundle("base_game");
			this.loadBundle("free_game");
			
			Application.LoadLevel("FreeGameSelectScene");
		}
		else if (evt.type.Equals(GamesEvent.GameEvents.RECOVERY_TO_GAMBLE))
		{
			state.lastScene = GamesEvent.GameScenes.GAMBLE;
			this.loadBundle("base_game");
			this.loadBundle("free_game");
			this.loadBundle("gamble");
			
			Application.LoadLevel("GambleScene");
		}
		else if (evt.type.Equals(GamesEvent.GameEvents.CHANGE_FREE))
		{
			state.lastScene = GamesEvent.GameScenes.FREE_GAME_SELECT;
			this.loadBundle("free_game");
			objs.freeAllObjinitDone = false;
			Application.LoadLevel("FreeGameScene");			
		}
		else if (evt.type.Equals(GamesEvent.GameEvents.RETURN_TO_BASE_GAME))
		{
			state.lastScene = GamesEvent.GameScenes.FREE_GAME;
			this.loadBundle("base_game");
			objs.baseAllObjinitDone = false;
			
			Application.LoadLevel("BaseGameScene");
		}
		else if (evt.type.Equals(GamesEvent.GameEvents.RETURN_TO_BASE_GAME_FROM_GAMBLE))
		{
			state.lastScene = GamesEvent.GameScenes.GAMBLE;
			this.loadBundle("base_game");
			objs.baseAllObjinitDone = false;
			
			Application.LoadLevel("BaseGameScene");
		}
		else if (evt.type.Equals(GamesEvent.GameEvents.CHANGE_TO_GAMBLE))
		{
			state.lastScene = GamesEvent.GameScenes.BASE_GAME;
			this.loadBundle("gamble");
			
			Application.LoadLevel("GambleScene");
		}
		else if (evt.type.Equals(GamesEvent.GameEvents.TO_GAME_MENU_SCENE))
		{
			state.lastScene = GamesEvent.GameScenes.BASE_GAME;
			
			Application.LoadLevel("_0_0_SettingTestListMenu");
		}
		else if (evt.type.Equals(GamesEvent.GameEvents.RETURN_TO_BASE_GAME_FROM_GAME_MENU))
		{
			state.lastScene = GamesEvent.GameScenes.GAME_MENU;
			this.loadBundle("base_game");
			objs.baseAllObjinitDone = false;
			
			Application.LoadLevel("BaseGameScene");
		}
		else if (evt.type.Equals(GamesEvent.GameEvents.TO_CHECK_ACCOUNT))
		{
			// Opening the meters leaves lastScene and all bundles as they are.
			Application.LoadLevel("Meters");
		}
		else if (evt.type.Equals(GamesEvent.GameEvents.INIT_DONE) || evt.type.Equals(GamesEvent.GameEvents.RECOVERY_TO_BASE))
		{		
			// INIT_DONE and RECOVERY_TO_BASE both count as coming from INIT and load only the base
			// game bundle.
			state.lastScene = GamesEvent.GameScenes.INIT;
			this.loadBundle("base_game");
			
			Application.LoadLevel("BaseGameScene");
		}
	}
	
	/// <summary>
	/// Each name maps to one bundle field of objs, and a field that is already set is kept, so
	/// repeated calls load nothing. The file is Application.dataPath + /Resources/bundles/ + name +
	/// _ + language; for example, base_game with language tw reads bundles/base_game_tw. A name not
	/// in the switch loads no scene bundle.
	/// </summary>
	private void loadBundle(string sceneName)
	{
		switch (sceneName)
		{
		case "base_game":
			if (objs.baseGameBundle == null)
			{
				objs.baseGameBundle =AssetBundle.LoadFromFile(Application.dataPath + "/Resources/bundles/" + sceneName + "_" + game.language);
			}
			break;
		case "gamble":
			if (objs.gambleBundle == null)
			{
				objs.gambleBundle = AssetBundle.LoadFromFile(Application.dataPath + "/Resources/bundles/" + sceneName + "_" + game.language);
			}
			break;
		case "free_game_select":
			if (objs.freeSelectBundle == null)
			{
				objs.freeSelectBundle = AssetBundle.LoadFromFile(Application.dataPath + "/Resources/bundles/" + sceneName + "_" + game.language);
			}
			break;
		case "free_game":
			if (objs.freeGameBundle == null)
			{
				objs.freeGameBundle = AssetBundle.LoadFromFile(Application.dataPath + "/Resources/bundles/" + sceneName + "_" + game.language);
			}
			break;
		}
		
		// The screen_16_9 bundle has no language suffix and is loaded on the first call, whatever
		// the name.
		if (objs.screenBundle == null)
		{
			objs.screenBundle = AssetBundle.LoadFromFile(Application.dataPath + "/Resources/bundles/screen_16_9");
		}
	}
}
