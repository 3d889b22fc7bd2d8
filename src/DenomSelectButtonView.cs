/*
 * index is a byte set on the object that picks this entry's denomination and clip. Mouse-down and
 * destruction go to the mediator as DENOM_BUTTON_ON_CLICK and ON_DESTROY.
 */
using strange.extensions.mediation.impl;
using static GamesEvent;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

public class DenomSelectButtonView : View
{
    public Sprite onClickSprite;
    public Sprite onDisableSprite;

    public byte index;

    [Inject]
    public IEventDispatcher dispatcher { get; set; }

	void OnMouseDown()
	{
        dispatcher.Dispatch(ButtonEvent.ButtonEvents.DENOM_BUTTON_ON_CLICK);
	}

    void OnDestroy()
    {
        dispatcher.Dispatch(GameEvents.ON_DESTROY);
    }

}
