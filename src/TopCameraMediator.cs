/*
 * Sets up the top-screen camera and ties its cleanup to the view's ON_DESTROY event, which removes
 * that same listener and drops the camera reference.
 */
using static GamesEvent;
using static IOButtonEvent;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

/// <summary>
/// Mediator for the top-screen camera. It starts disabled with orthographic size 3.83, and no event
/// enables it.
/// </summary>
public class TopCameraMediator : EventMediator
{
    [Inject]
    public TopCameraView view { get; set; }

    private Camera camera;

    public override void OnRegister()
    {
        camera = view.GetComponent<Camera>();

        Listen(true);

        camera.enabled = false;
        // Orthographic size is half the view height, so 3.83 shows 7.66 world units vertically.
        camera.orthographicSize = 3.83f;
    }

    public override void OnRemove()
    {
        camera = null;

        Listen(false);
    }

    private void Listen (bool IsListen)
    {
        view.dispatcher.UpdateListener (IsListen, GameEvents.ON_DESTROY, OnRemove);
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
