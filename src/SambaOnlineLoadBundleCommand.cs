/*
 * Loads the base-game, free-game and screen asset bundles that are not loaded yet, each in its own
 * coroutine on the GameBootstrap. Each loader reads its bundle from inside the app's own package.
 * The file name is the scene name plus game.language, except for the screen bundle, and the bundle
 * is cached under the version parsed from game.gameVersion. The loaded bundle is stored on objs
 * when the request finishes.
 */
using System.Collections;
using static GamesEvent;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.api;
using UnityEngine;
using System.Collections.Generic;

public class SambaOnlineLoadBundleCommand : EventCommand
{
    [Inject(ContextKeys.CONTEXT_VIEW)]
    public GameObject contextView { get; set; }

    [Inject]
    public IGameObj objs { get; set; }
    [Inject]
    public IGameData game { get; set; }

    public override void Execute()
    {
        MonoBehaviour root = contextView.GetComponent<GameBootstrap>();
        // A bundle that is already set is skipped, so running the command again does not reload
        // it.
        if (objs.baseGameBundle == null)
        {
            root.StartCoroutine(LoadBaseBundle("base_game"));
        }
        if (objs.freeGameBundle == null)
        {
            root.StartCoroutine(LoadFreeBundle("free_game"));
        }
        if (objs.screenBundle == null)
        {
            root.StartCoroutine(LoadScreenBundle());
        }
    }

    public IEnumerator LoadBaseBundle(string sceneName)
    {
        // int.Parse throws if gameVersion is not an integer. The same version reuses the cached
        // bundle, and a new version fetches it again.
        using (WWW www = WWW.LoadFromCacheOrDownload("jar:file://" + Application.dataPath + "!/assets/" + sceneName + "_" + game.language, int.Parse(game.gameVersion)))
        {
            // The yield waits until the request completes. The using block disposes the WWW after
            // the bundle has been taken.
            yield return www;
            objs.baseGameBundle = www.assetBundle;
        }
    }

    /// <summary>
    /// Loads the select bundle the same way and stores it in freeSelectBundle.
    /// </summary>
    public IEnumerator LoadSelectBundle(string sceneName)
    {
        using (WWW www = WWW.LoadFromCacheOrDownload("jar:file://" + Application.dataPath + "!/assets/" + sceneName + "_" + game.language, int.Parse(game.gameVersion)))
        {
            yield return www;
            objs.freeSelectBundle = www.assetBundle;
        }
    }

    public IEnumerator LoadFreeBundle(string sceneName)
    {
        using (WWW www = WWW.LoadFromCacheOrDownload("jar:file://" + Application.dataPath + "!/assets/" + sceneName + "_" + game.language, int.Parse(game.gameVersion)))
        {
            yield return www;
            objs.freeGameBundle = www.assetBundle;
        }
    }

    /// <summary>
    /// Loads the gamble bundle the same way and stores it in gambleBundle.
    /// </summary>
    public IEnumerator LoadGambleBundle(string sceneName)
    {
        using (WWW www = WWW.LoadFromCacheOrDownload("jar:file://" + Application.dataPath + "!/assets/" + sceneName + "_" + game.language, int.Parse(game.gameVersion)))
        {
            yield return www;
            objs.gambleBundle = www.assetBundle;
        }
    }

    public IEnumerator LoadScreenBundle()
    {
        // The screen bundle name has a fixed suffix and no language part.
        using (WWW www = WWW.LoadFromCacheOrDownload("jar:file://" + Application.dataPath + "!/assets/" + "screen_16_9", int.Parse(game.gameVersion)))
        {
            yield return www;
            objs.screenBundle = www.assetBundle;
        }
    }
}
