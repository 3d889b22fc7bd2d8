/*
 * Drives an auto-play toggle button. On registration it caches the view's title renderer, button
 * renderer and audio source, then subscribes to the view's dispatcher for clicks and destruction
 * and to the shared dispatcher for auto-play state changes. It then builds the title sprite from a
 * bundle texture and sets objs.autoPlayBtn. A base-game click is forwarded as an AutoPlay input
 * press with a sound, and the button face changes only when a state-change event comes back. The
 * view's ON_DESTROY triggers OnRemove, which frees the runtime sprite and texture and
 * unsubscribes.
 */
using static GamesEvent;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;


public class AutoPlayButtonMediator : CommonMediator
{
    [Inject]
    public AutoPlayButtonView view { get; set; }

    protected SpriteRenderer sprite;
    protected SpriteRenderer btnTitleSr;
    protected AudioSource audio;
    protected Texture2D btnTitleTex;

	public override void OnRegister()
	{
        btnTitleSr = view.transform.FindChild("text").GetComponent<SpriteRenderer>();
        sprite = view.GetComponent<SpriteRenderer>();
        audio = view.GetComponent<AudioSource>();
        //  监听
        Listen(true);
        // initObjData writes to btnTitleSr, so it must run after that renderer is fetched above.
        initObjData();
        objs.autoPlayBtn = true;
	}

    public override void OnRemove()
    {
        // The sprite came from Sprite.Create in initObjData, so this mediator owns it and destroys
        // it here, before the texture it was cut from.
        Object.Destroy(btnTitleSr.sprite);
        btnTitleSr.sprite = null;
        btnTitleSr = null;
        // Then the texture it was drawn from.
        Object.Destroy(btnTitleTex);
        btnTitleTex = null;

        sprite.sprite = null;
        sprite = null;

        audio.Stop();
        audio = null;
        //  移除监听
        Listen(false);
    }

    //  监听消息
    protected void Listen(bool IsListen)
    {
        // ON_DESTROY is routed to OnRemove, so teardown runs when the view's OnDestroy fires.
        // Calling with false removes all four subscriptions.
        view.dispatcher.UpdateListener(IsListen, GameEvents.ON_DESTROY,OnRemove);
        view.dispatcher.UpdateListener(IsListen, ButtonEvent.ButtonEvents.AUTO_BUTTON_ON_CLICK,onClick);
        // Both events share one handler that re-reads state rather than using a payload.
        dispatcher.UpdateListener(IsListen, ButtonEvent.ButtonEvents.AUTO_PLAY_ON_OFF, onChangeAutoPlay);
        dispatcher.UpdateListener(IsListen, GameEvents.CHANGE_AUTO_SWITCH, onChangeAutoPlay);
    }

    /// <summary>
    /// Both branches send the same AutoPlay press. The button face is not changed here;
    /// onChangeAutoPlay switches it when a state-change event arrives.
    /// </summary>
    protected void onClick() {
        if( state.currentScene == GameScenes.BASE_GAME) {
            if (state.autoPlayState == AutoPlayStates.AUTO_PLAY_OFF)
            {
                dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.AutoPlay, IOButtonEvent.ButtonStatus.PRESSED);
            }
            else {
                dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.AutoPlay, IOButtonEvent.ButtonStatus.PRESSED);
            }
            // Volume is read from game.voiceLevel on each press, so a changed level applies from
            // the next click.
            audio.volume = game.voiceLevel;
            audio.Play();
        }
    }

    protected virtual void onChangeAutoPlay() {
        // The pressed sprite needs both conditions. Outside the base game the enabled sprite shows
        // even while auto-play is on.
        if( state.autoPlayState == AutoPlayStates.AUTO_PLAY_ON && state.currentScene == GameScenes.BASE_GAME )
        {
            sprite.sprite = view.onClickSprite;
        }
        else {
            sprite.sprite = view.onEnableSprite;
        }
    }

    protected void onOver() {
        sprite.sprite = view.onEnableSprite;
    }

    protected virtual void onExit() {
        if (state.autoPlayState == AutoPlayStates.AUTO_PLAY_OFF)
        {
            sprite.sprite = view.onEnableSprite;
        }
        else
        {
            sprite.sprite = view.onClickSprite;
        }
    }

    protected virtual void initObjData()
    {
        btnTitleTex = objs.baseGameBundle.LoadAsset<Texture2D>("auto_btn_text");
        // Pivot (0, 1) anchors the title sprite at its top-left corner.
        // The sprite draws from the texture, so the texture lives until OnRemove.
        btnTitleSr.sprite = Sprite.Create(btnTitleTex, new Rect(0, 0, btnTitleTex.width, btnTitleTex.height), new Vector2(0f, 1f));
    }

}
