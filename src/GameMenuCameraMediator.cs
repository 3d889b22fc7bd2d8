/*
 * On registration caches the view's Camera, listens for the view's ON_DESTROY, and sets the
 * viewport to the full screen, a normalized rect of (0, 0, 1, 1); removal clears the cache and
 * unsubscribes.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

public class GameMenuCameraMediator : EventMediator {

    private Camera camera;

    [Inject]
    public GameMenuCameraView view
    {
        get;
        set;
    }

    public override void OnRegister()
    {
        camera = view.GetComponent<Camera>();
        Listen(true);
        camera.rect = new Rect(0, 0, 1, 1);
    }

    public override void OnRemove()
    {
        camera = null;
        Listen(false);
    }

    void Listen(bool IsListen)
    {
        view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
    }
}
