/*
 * Fits the help-screen camera, enables it on CHANGE_TO_HELP, and disables it on CHANGE_DENOM or
 * RETURN_TO_BASE_GAME_FROM_HELP. On the view's ON_DESTROY event, it removes all four listeners and
 * drops the camera.
 */
using static GamesEvent;
using static IOButtonEvent;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

public class HelpCameraMediator : EventMediator
{
    [Inject]
    public HelpCameraView view { get; set; }

    private Camera camera;

    public override void OnRegister()
    {
        camera = view.GetComponent<Camera>();

        Listen(true);

        camera.rect = new Rect(0.0f, 0.0f, 1.0f, 1.0f);
        // A size of 3.58 matches the main and free-game cameras outside history.
        camera.orthographicSize = 3.58f;
    }

    public override void OnRemove()
    {
        camera = null;

        Listen(false);
    }

    private void Listen (bool IsListen)
    {
        view.dispatcher.UpdateListener (IsListen, GameEvents.ON_DESTROY, OnRemove);
        dispatcher.UpdateListener(IsListen, GameEvents.CHANGE_TO_HELP, showCamera);
        dispatcher.UpdateListener(IsListen, GameEvents.CHANGE_DENOM, hideCamera);
        dispatcher.UpdateListener(IsListen, GameEvents.RETURN_TO_BASE_GAME_FROM_HELP, hideCamera);
    }

    private void showCamera()
    {
        camera.enabled = true;
    }

    private void hideCamera()
    {
        camera.enabled = false;
    }
}
