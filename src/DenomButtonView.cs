/*
 * Forwards mouse-down as DENOM_BUTTON_ON_CLICK and destruction as ON_DESTROY on the view's
 * dispatcher. The sprite fields are exposed for assignment on the object.
 */
using strange.extensions.mediation.impl;
using static GamesEvent;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

public class DenomButtonView : View
{
    public Sprite onClickSprite;
    public Sprite onDisableSprite;
    public Sprite onEnableSprite;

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
