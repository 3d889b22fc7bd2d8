/*
 * Re-sends Unity mouse and lifecycle callbacks on the auto-play button as payload-free events on
 * the view's injected dispatcher for its mediator. OnMouseOver fires every frame while hovering.
 */
using strange.extensions.mediation.impl;
using static GamesEvent;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

public class AutoPlayButtonView : View
{
    public Sprite onClickSprite;
    public Sprite onDisableSprite;
    public Sprite onEnableSprite;

    [Inject]
    public IEventDispatcher dispatcher { get; set; }

	void OnMouseDown()
	{
        dispatcher.Dispatch(ButtonEvent.ButtonEvents.AUTO_BUTTON_ON_CLICK);
	}

	void OnMouseOver()
	{
        dispatcher.Dispatch(ButtonEvent.ButtonEvents.AUTO_BUTTON_ON_OVER);
	}

	void OnMouseExit()
	{
        dispatcher.Dispatch(ButtonEvent.ButtonEvents.AUTO_BUTTON_ON_EXIT);
	}

    void OnDestroy()
    {
        dispatcher.Dispatch(GameEvents.ON_DESTROY);
    }
}
