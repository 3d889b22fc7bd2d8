/*
 * Forwards mouse clicks, hovers and exits on the button's collider, plus its destruction, as
 * events on the injected dispatcher. It also holds the three sprites that DemoBtnMediator swaps
 * between.
 */
using System;
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
public class DemoBtnView : View
{
    public Sprite onClickSprite;
    public Sprite onOutSprite;
    public Sprite onOverSprite;
    /// <summary>
    /// No code reads this list.
    /// </summary>
    public string rngList = String.Empty;
    [Inject]
    public IEventDispatcher dispatcher
    {
        get; set;
    }
    void OnMouseDown()
    {
        dispatcher.Dispatch(ButtonEvent.ButtonEvents.DEMO_BTN_CLICK);
    }

    /// <summary>
    /// Unity calls OnMouseOver every frame the pointer stays over the collider, so DEMO_BTN_OVER
    /// repeats while hovering.
    /// </summary>
    void OnMouseOver()
    {
        dispatcher.Dispatch(ButtonEvent.ButtonEvents.DEMO_BTN_OVER);
    }

    void OnMouseExit()
    {
        dispatcher.Dispatch(ButtonEvent.ButtonEvents.DEMO_BTN_EXIT);
    }
    void OnDestroy()
    {
        dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
    }
}
