/*
 * Starts the gamble camera's single AudioSource at the shared voice level and fits the camera,
 * zooming out for history. On the view's ON_DESTROY event, it stops and releases the audio,
 * unregisters the listener and unloads unused assets.
 */
using static GamesEvent;
using static IOButtonEvent;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

public class GambleCameraMediator : CommonMediator
{
    [Inject]
    public GambleCameraView view { get; set; }

    [Inject]
    public IGameData game { get; set; }

    private Camera camera;
    private AudioSource audio;

    public override void OnRegister()
    {
        audio = view.GetComponent<AudioSource>();
        audio.volume = this.game.voiceLevel;
        audio.Play();
        camera = view.GetComponent<Camera>();

        Listen(true);

        camera.rect = new Rect(0.0f, 0.0f, 1.0f, 1.0f);
        // Orthographic size is half the view height, so 4.26 in history shows more than the normal
        // 3.58.
        if (this.state.currentState == GameStates.HISTORY)
        {
            camera.orthographicSize = 4.26f;
        }
        else
        {
            camera.orthographicSize = 3.58f;
        }
    }

    public override void OnRemove()
    {
        camera = null;

        // Stops the source and drops its clip before UnloadUnusedAssets, so nothing still
        // references the asset.
        audio.Stop();
        audio.clip = null;
        audio = null;
        
        Listen(false);

        Resources.UnloadUnusedAssets();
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
