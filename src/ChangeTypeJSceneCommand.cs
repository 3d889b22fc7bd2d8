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

    [Inject(ContextKeys.CONTEXT_VIEW)]
    public GameObject contextView { get; set; }

    // Downloads not yet done; a level that reads their bundles loads once there are none.
    private int downloading;

    public override void Execute()
    {
        if (evt.type.Equals(GamesEvent.GameEvents.CHANGE_FREE_SELECT))
        {
            state.lastScene = GamesEvent.GameScenes.BASE_GAME;
            this.loadBundle("free_game_select");
            this.loadBundle("free_game");
            // loadLevel, not Application.LoadLevel, is used wherever bundles were just requested,
            // because a download started by loadBundle has not finished when it returns.
            this.loadLevel("FreeGameSelectScene");
        }
        else if (evt.type.Equals(GamesEvent.GameEvents.RECOVERY_TO_FREE))
        {
            state.lastScene = GamesEvent.GameScenes.FREE_GAME_SELECT;
            this.loadBundle("free_game_select");
            this.loadBundle("base_game");
            this.loadBundle("free_game");
            objs.freeAllObjinitDone = false;

            this.loadLevel("FreeGameScene");
        }
        else if (evt.type.Equals(GamesEvent.GameEvents.RECOVERY_TO_FREE_SELECT))
        {
            state.lastScene = GamesEvent.GameScenes.BASE_GAME;
            this.loadBundle("free_game_select");
            this.loadBundle("base_game");
            this.loadBundle("free_game");

            this.loadLevel("FreeGameSelectScene");
        }
        else if (evt.type.Equals(GamesEvent.GameEvents.RECOVERY_TO_GAMBLE))
        {
            state.lastScene = GamesEvent.GameScenes.GAMBLE;
            this.loadBundle("base_game");
            this.loadBundle("free_game");
            this.loadBundle("gamble");

            this.loadLevel("GambleScene");
        }
        else if (evt.type.Equals(GamesEvent.GameEvents.CHANGE_FREE))
        {
            state.lastScene = GamesEvent.GameScenes.FREE_GAME_SELECT;
            this.loadBundle("free_game");
            objs.freeAllObjinitDone = false;
            this.loadLevel("FreeGameScene");
        }
        else if (evt.type.Equals(GamesEvent.GameEvents.RETURN_TO_BASE_GAME))
        {
            state.lastScene = GamesEvent.GameScenes.FREE_GAME;
            this.loadBundle("base_game");
            objs.baseAllObjinitDone = false;

            this.loadLevel("BaseGameSceneTypeJ");
        }
        else if (evt.type.Equals(GamesEvent.GameEvents.RETURN_TO_BASE_GAME_FROM_GAMBLE))
        {
            state.lastScene = GamesEvent.GameScenes.GAMBLE;
            this.loadBundle("base_game");
            objs.baseAllObjinitDone = false;

            this.loadLevel("BaseGameSceneTypeJ");
        }
        else if (evt.type.Equals(GamesEvent.GameEvents.CHANGE_TO_GAMBLE))
        {
            state.lastScene = GamesEvent.GameScenes.BASE_GAME;
            this.loadBundle("gamble");

            this.loadLevel("GambleScene");
        }
        else if (evt.type.Equals(GamesEvent.GameEvents.TO_GAME_MENU_SCENE))
        {
            state.lastScene = GamesEvent.GameScenes.BASE_GAME;

            // The menu and meters levels read no bundle here, so they load at once without
            // waiting.
            Application.LoadLevel("_0_0_SettingTestListMenu");
        }
        else if (evt.type.Equals(GamesEvent.GameEvents.RETURN_TO_BASE_GAME_FROM_GAME_MENU))
        {
            state.lastScene = GamesEvent.GameScenes.GAME_MENU;
            this.loadBundle("base_game");
            objs.baseAllObjinitDone = false;

            this.loadLevel("BaseGameSceneTypeJ");
        }
        else if (evt.type.Equals(GamesEvent.GameEvents.TO_CHECK_ACCOUNT))
        {
            Application.LoadLevel("Meters");
        }
        else if (evt.type.Equals(ButtonEvent.ButtonEvents.CHANG_LANGUAGE))
        {
            // Switches between the two languages the messages know ("tw" and English).
            game.language = game.language == "tw" ? "en" : "tw";
            // Clearing the field is what makes loadBundle fetch base_game again under the new
            // language. No level is loaded, so the current scene stays.
            objs.baseGameBundle = null;
            this.loadBundle("base_game");
        }
        else if (evt.type.Equals(GamesEvent.GameEvents.INIT_DONE) || evt.type.Equals(GamesEvent.GameEvents.RECOVERY_TO_BASE))
        {
            state.lastScene = GamesEvent.GameScenes.INIT;
            dispatcher.Dispatch(SystemEvent.SystemEvents.INIT_LOG, "start loadBundle");
            this.loadBundle("base_game");

            this.loadLevel("BaseGameSceneTypeJ");
        }
    }

    private void loadBundle(string sceneName)
    {
        switch (sceneName)
        {
            case "base_game":
                if (objs.baseGameBundle == null)
                {
                    // The bundle is stored once its download is done. Version 1 is passed for the
                    // cache, so a changed bundle with the same name is served from cache.
                    WWW www = WWW.LoadFromCacheOrDownload("jar:file://" + Application.dataPath + "!/assets/" + sceneName + "_" + game.language, 1);
                    // Logged right after the download is started; the bundle itself is stored
                    // later by whenDone.
                    dispatcher.Dispatch(SystemEvent.SystemEvents.INIT_LOG, "end loadBundle");
                    this.store(www, b => objs.baseGameBundle = b);
                }
                break;
            case "gamble":
                if (objs.gambleBundle == null)
                {
                    WWW www = WWW.LoadFromCacheOrDownload("jar:file://" + Application.dataPath + "!/assets/" + sceneName + "_" + game.language, 1);
                    this.store(www, b => objs.gambleBundle = b);
                }
                break;
            case "free_game_select":
                if (objs.freeSelectBundle == null)
                {
                    objs.freeSelectBundle = AssetBundle.LoadFromFile(Application.dataPath + "/StreamingAssets/" + sceneName + "_" + game.language);
                }
                break;
            case "free_game":
                if (objs.freeGameBundle == null)
                {
                    WWW www = WWW.LoadFromCacheOrDownload("jar:file://" + Application.dataPath + "!/assets/" + sceneName + "_" + game.language, 1);
                    this.store(www, b => objs.freeGameBundle = b);
                }
                break;
        }

        // screen_16_9 is first tried as a file under StreamingAssets, and it is downloaded from
        // the package assets only if that gives null.
        if (objs.screenBundle == null)
        {
            objs.screenBundle = AssetBundle.LoadFromFile(Application.dataPath + "/StreamingAssets/screen_16_9");
        }
        if (objs.screenBundle == null)
        {
            WWW www = WWW.LoadFromCacheOrDownload("jar:file://" + Application.dataPath + "!/assets/screen_16_9", 1);
            this.store(www, b => objs.screenBundle = b);
        }
    }

    // Waits for the download, stores its bundle and frees the download.
    private void store(WWW www, Action<AssetBundle> bundle)
    {
        // Counted before the coroutine starts, so a loadLevel called right after already sees the
        // pending download.
        downloading++;
        contextView.GetComponent<GameBootstrap>().StartCoroutine(this.whenDone(www, bundle));
    }

    private IEnumerator whenDone(WWW www, Action<AssetBundle> bundle)
    {
        // Yielding a WWW resumes the coroutine once the download has completed.
        yield return www;
        bundle(www.assetBundle);
        // The bundle is taken and handed to the callback before the WWW is disposed.
        www.Dispose();
        downloading--;
    }

    // Loads the level once the bundles its objects read are in: at once when none is downloading.
    private void loadLevel(string level)
    {
        contextView.GetComponent<GameBootstrap>().StartCoroutine(this.afterDownloads(level));
    }

    private IEnumerator afterDownloads(string level)
    {
        // Checked once per frame. With baseGameBundle and screenBundle already set, INIT_DONE
        // starts no download, so BaseGameSceneTypeJ loads in the coroutine's first step without
        // waiting a frame.
        while (downloading > 0)
            yield return null;
        Application.LoadLevel(level);
    }

    /// <summary>
    /// Downloads the named bundle under the current language and stores the result in
    /// baseGameBundle. The using block disposes the WWW after the bundle is taken, and the
    /// downloading count is not touched.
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
