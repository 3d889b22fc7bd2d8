/*
 * Fits the menu camera and flips its enabled flag on each OPEN_MENU. Its dispatcher is injected
 * with the CONTEXT_DISPATCHER key.
 */
using static GamesEvent;
using static IOButtonEvent;
using strange.extensions.context.api;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

public class MenuCameraMediator : EventMediator
{
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher dispatcher { get; set; }


    [Inject]
    public MenuCameraView view { get; set; }

    private Camera camera;

    public override void OnRegister()
    {
        Listen(true);

        camera = view.GetComponent<Camera>();
        camera.rect = new Rect(0.0f, 0.0f, 1.0f, 1.0f);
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
        dispatcher.UpdateListener(IsListen, MenuEvents.OPEN_MENU, showCamera);
    }

    private void showCamera()
    {
        // Flips rather than sets the flag, so one OPEN_MENU shows the menu camera and the next
        // hides it.
        camera.enabled = !camera.enabled;
    }

    private void hideCamera()
    {
        camera.enabled = false;
    }
}
