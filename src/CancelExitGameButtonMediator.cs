/*
 * Drives a button whose face is built from the bundle texture "exit_game_no_button". A click
 * dispatches OPEN_MENU on the shared dispatcher, in any scene. Subscriptions are made on the
 * view's dispatcher and removed by OnRemove when ON_DESTROY fires.
 */
using static GamesEvent;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;

public class CancelExitGameButtonMediator : CommonMediator
{

    [Inject]
    public CancelExitGameButtonView view { get; set; }

    [Inject(ContextKeys.CONTEXT_VIEW)]
    public GameObject contextView { get; set; }

    private SpriteRenderer sr;

    public override void OnRegister()
    {
        sr = view.GetComponent<SpriteRenderer>();
        //  监听
        Listen(true);
        initObjData();
    }

    public override void OnRemove()
    {
        sr = null;
        //  移除监听
        Listen(false);
    }

    //  监听消息
    private void Listen(bool IsListen)
    {
        view.dispatcher.UpdateListener(IsListen, GameEvents.ON_DESTROY, OnRemove);
        view.dispatcher.UpdateListener(IsListen, ButtonEvent.ButtonEvents.AUTO_BUTTON_ON_CLICK, onClick);
    }

    private void onClick()
    {
        dispatcher.Dispatch(MenuEvents.OPEN_MENU);
    }

    private void initObjData()
    {
        Texture2D sTex =null;
        sTex = objs.baseGameBundle.LoadAsset<Texture2D>("exit_game_no_button");
        // Pivot (0.5, 0.5) centres the sprite on the button.
        sr.sprite = Sprite.Create(sTex, new Rect(0, 0, sTex.width, sTex.height), new Vector2(.5f, .5f));
        // Only the local reference is dropped; the sprite still draws from the texture.
        sTex = null;
    }

}
