/*
 * Drives one entry in a set of denomination choices, picked by view.index. At registration it
 * loads the clip for its index, shows functionSet.Denom[index], and highlights itself if the index
 * equals game.denomIndex. A click highlights the entry, sends DENOM_BUTTON_ON_SELECT with the
 * index on the context dispatcher, and plays the clip. Unlike the other mediators, it extends
 * EventMediator and injects its own dispatchers and game data.
 */
using static GamesEvent;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;

public class DenomSelectButtonMediator : EventMediator
{
    [Inject]
    public DenomSelectButtonView view { get; set; }

    [Inject]
    public IEventDispatcher dispatcher { get; set; }

    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher contextDispatcher { get; set; }

    [Inject]
    public IGameData game { get; set; }

    [Inject]
    public IFunctionSetting functionSet { get; set; }

    private TextMesh denom;
    private SpriteRenderer sprite;
    private AudioSource audio;

	public override void OnRegister()
	{
        denom = view.transform.FindChild("text").GetComponent<TextMesh>();
        sprite = view.GetComponent<SpriteRenderer>();
        audio = view.GetComponent<AudioSource>();
        // The index is appended to the path; index 2, for example, loads "Music/basegame/denom2".
        audio.clip = Resources.Load<AudioClip>("Music/basegame/denom"+view.index);
        denom.text = functionSet.Denom[view.index].ToString("#.##");
        if (view.index == game.denomIndex) {
            sprite.sprite = view.onClickSprite;
        }

        //  监听
        Listen(true);
	}

    public override void OnRemove()
    {
        denom = null;
        sprite = null;
        audio.Stop();
        audio.clip = null;
        audio = null;
        //  移除监听
        Listen(false);
    }

    //  监听消息
    private void Listen(bool IsListen)
    {

        view.dispatcher.UpdateListener(IsListen, GameEvents.ON_DESTROY, OnRemove);
        view.dispatcher.UpdateListener(IsListen, ButtonEvent.ButtonEvents.DENOM_BUTTON_ON_CLICK, onClick);
        // On CHANGE_DENOM every entry re-checks game.denomIndex, so the clicked highlight stays
        // only on the matching entry.
        contextDispatcher.UpdateListener(IsListen, GameEvents.CHANGE_DENOM, onExit);
    }

    private void onClick()
    {
        sprite.sprite = view.onClickSprite;
        contextDispatcher.Dispatch(ButtonEvent.ButtonEvents.DENOM_BUTTON_ON_SELECT, view.index);
        audio.volume = game.voiceLevel;
        audio.Play();
    }

    private void onExit()
    {
        if (view.index != game.denomIndex) {
            sprite.sprite = view.onDisableSprite;
        }
        else
        {
            sprite.sprite = view.onClickSprite;
        }
    }

}
