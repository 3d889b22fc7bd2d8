using System;
using System.Collections;
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

public class ChangeTypeJSceneCommand : EventCommand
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

            Application.LoadLevel("BaseGameSceneTypeJ");
        }
        else if (evt.type.Equals(GamesEvent.GameEvents.RETURN_TO_BASE_GAME_FROM_GAMBLE))
        {
            state.lastScene = GamesEvent.GameScenes.GAMBLE;
            this.loadBundle("base_game");
            objs.baseAllObjinitDone = false;

            Application.LoadLevel("BaseGameSceneTypeJ");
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

            Application.LoadLevel("BaseGameSceneTypeJ");
        }
        else if (evt.type.Equals(GamesEvent.GameEvents.TO_CHECK_ACCOUNT))
        {
            Application.LoadLevel("Meters");
        }
        else if (evt.type.Equals(ButtonEvent.ButtonEvents.CHANG_LANGUAGE))
        {
            // Switches between the two languages the messages know ("tw" and English).
            game.language = game.language == "tw" ? "en" : "tw";
            objs.baseGameBundle = null;
            this.loadBundle("base_game");
        }
        else if (evt.type.Equals(GamesEvent.GameEvents.INIT_DONE) || evt.type.Equals(GamesEvent.GameEvents.RECOVERY_TO_BASE))
        {
            state.lastScene = GamesEvent.GameScenes.INIT;
            dispatcher.Dispatch(SystemEvent.SystemEvents.INIT_LOG, "start loadBundle");
            this.loadBundle("base_game");

            Application.LoadLevel("BaseGameSceneTypeJ");
        }
    }

    private void loadBundle(string sceneName)
    {
        switch (sceneName)
        {
            case "base_game":
                if (objs.baseGameBundle == null)
                {
                    // The WWW is read without yielding, so assetBundle may not be ready yet.
                    // Version 1 is passed for the cache, so a changed bundle with the same name is
                    // served from cache.
                    WWW www = WWW.LoadFromCacheOrDownload("jar:file://" + Application.dataPath + "!/assets/" + sceneName + "_" + game.language, 1);
                    dispatcher.Dispatch(SystemEvent.SystemEvents.INIT_LOG, "end loadBundle");
                    objs.baseGameBundle = www.assetBundle;
                }
                break;
            case "gamble":
                if (objs.gambleBundle == null)
                {
                    WWW www = WWW.LoadFromCacheOrDownload("jar:file://" + Application.dataPath + "!/assets/" + sceneName + "_" + game.language, 1);
                    objs.gambleBundle = www.assetBundle;
                }
                break;
            case "free_game_select":
                if (objs.freeSelectBundle == null)
                {
                    // Only the free-select bundle loads from StreamingAssets with LoadFromFile.
                    objs.freeSelectBundle = AssetBundle.LoadFromFile(Application.dataPath + "/StreamingAssets/" + sceneName + "_" + game.language);
                }
                break;
            case "free_game":
                if (objs.freeGameBundle == null)
                {
                    WWW www = WWW.LoadFromCacheOrDownload("jar:file://" + Application.dataPath + "!/assets/" + sceneName + "_" + game.language, 1);
                    objs.freeGameBundle = www.assetBundle;
                }
                break;
        }

        // The file path is tried first. If that returns null, the packaged jar path is tried next.
        if (objs.screenBundle == null)
        {
            objs.screenBundle = AssetBundle.LoadFromFile(Application.dataPath + "/StreamingAssets/screen_16_9");
        }
        if (objs.screenBundle == null)
        {
            WWW www = WWW.LoadFromCacheOrDownload("jar:file://" + Application.dataPath + "!/assets/screen_16_9", 1);
            objs.screenBundle = www.assetBundle;
        }
    }

    /// <summary>
    /// This coroutine form yields until the download completes, but it always stores the result in
    /// baseGameBundle, whatever name is passed.
    /// </summary>
    public IEnumerator LoadBundle(string sceneName)
    {
        using (WWW www = WWW.LoadFromCacheOrDownload("jar:file://" + Application.dataPath + "!/assets/" + sceneName + "_" + game.language, 1))
        {
            yield return www;
            objs.baseGameBundle = www.assetBundle;
        }
    }
}
