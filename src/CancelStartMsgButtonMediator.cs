/*
 * Handles a button that, when clicked, dispatches HIDE_IOS_START_BOARD on the shared dispatcher.
 * It then hides itself by disabling its renderer and circle collider. Listening is set up at
 * registration and removed when the view's ON_DESTROY runs OnRemove.
 */
using static GamesEvent;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;

public class CancelStartMsgButtonMediator : CommonMediator
{

    [Inject]
    public CancelStartMsgButtonView view { get; set; }

    [Inject(ContextKeys.CONTEXT_VIEW)]
    public GameObject contextView { get; set; }

    private SpriteRenderer sr;
    private CircleCollider2D collider;

    public override void OnRegister()
    {
        sr = view.GetComponent<SpriteRenderer>();
        collider = view.GetComponent<CircleCollider2D>();

        //  监听
        Listen(true);
        initObjData();
    }

    public override void OnRemove()
    {
        sr = null;
        collider = null;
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
        dispatcher.Dispatch(SystemEvent.SystemEvents.HIDE_IOS_START_BOARD);
        // Disabling the collider too stops Unity's mouse callbacks on the view, so no further
        // clicks arrive unless both are re-enabled elsewhere.
        sr.enabled = false;
        collider.enabled = false;
    }

    private void initObjData() {
    }

}
