/*
 * Controls one demo button whose behaviour depends on its GameObject name. SpeedUp, SpeedDown and
 * SpeedPause change Time.timeScale, and every other button is a one-shot selector that broadcasts
 * its name as DEMO_BTN_SELECTED. Mouse events arrive from DemoBtnView's dispatcher, while
 * selection, win-display and destroy events arrive on the mediator's own dispatcher. The canSelect
 * flag locks all selectors once any one is clicked and unlocks them on SHOW_WIN_DONE,
 * CANCEL_SHOW_WIN or NOT_WIN. The KeyIn button also reads five text fields into rng.demoKeyInRNG
 * and refuses the click if any value is invalid.
 */
using System;
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine.UI;

public class DemoBtnMediator : CommonMediator
{
    [Inject]
    public DemoBtnView view
    {
        get; set;
    }

    [Inject]
    public IMathRNG rng
    {
        get; set;
    }

    [Inject]
    public IMathStrips strips
    {
        get; set;
    }

    private SpriteRenderer sprite;
    /// <summary>
    /// True while the button accepts a click and shows hover sprites. It is cleared on click or
    /// when another button is selected, and set again when a win display ends.
    /// </summary>
    private bool canSelect;
    private Transform canvas;
    private InputField[] fields;
    public override void OnRegister()
    {
        sprite = view.GetComponent<SpriteRenderer>();
        if (view.name.Equals("KeyIn") == true)
        {
            // KeyIn expects children Canvas/InputField0 to InputField4, one field per reel index 0
            // to 4.
            fields = new InputField[5];
            canvas = view.transform.FindChild("Canvas");
            for (byte i = 0; i < fields.Length; i++)
            {
                fields[i] = canvas.FindChild("InputField" + i).GetComponent<InputField>();
            }
        }
        canSelect = true;
        Listen(true);
    }

    public override void OnRemove()
    {
        sprite = null;
        if (fields != null)
        {
            for (byte i = 0; i < fields.Length; i++)
            {
                fields[i] = null;
            }
        }
        fields = null;
        canvas = null;
        Listen(false);
    }

    private void Listen(bool IsListen)
    {
        // Mouse events come from the view's dispatcher; selection and win-state events come from
        // the mediator's dispatcher, which every button hears.
        view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
        view.dispatcher.UpdateListener(IsListen, ButtonEvent.ButtonEvents.DEMO_BTN_CLICK, onClick);
        view.dispatcher.UpdateListener(IsListen, ButtonEvent.ButtonEvents.DEMO_BTN_OVER, onOver);
        view.dispatcher.UpdateListener(IsListen, ButtonEvent.ButtonEvents.DEMO_BTN_EXIT, onExit);
        dispatcher.UpdateListener(IsListen, ButtonEvent.ButtonEvents.DEMO_BTN_SELECTED, onSelected);
        dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.SHOW_WIN_DONE, onShowWinDone);
        dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.CANCEL_SHOW_WIN, onShowWinDone);
        dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.NOT_WIN, onShowWinDone);
    }

    private void offDemoBtn(IEvent evt)
    {
        if (state.currentScene != GamesEvent.GameScenes.FREE_GAME)
        {
            canSelect = false;
        }
    }
    private void onShowWinDone(IEvent evt)
    {
        sprite.sprite = view.onOutSprite;
        canSelect = true;
    }

    private void onSelected(IEvent evt)
    {
        // The sender gets its own name back and keeps its state; every other selector locks.
        if (view.name.Equals(evt.data.ToString()) == false)
        {
            canSelect = false;
        }
    }

    private void onClick()
    {
        if (view.name.Equals("SpeedUp") == true)
        {
            // Steps are 0.1, so the scale stops growing only once it passes 9; from 9.0 one more
            // click still gives about 9.1.
            if (Time.timeScale > 9)
            {
                return;
            }
            Time.timeScale += 0.1f;
            return;
        }
        if (view.name.Equals("SpeedDown") == true)
        {
            if (Time.timeScale > 0.1f)
            {
                Time.timeScale -= 0.1f;
            }
            return;
        }
        if (view.name.Equals("SpeedPause") == true)
        {
            // Toggles between 0 and 1, so leaving a pause always returns to normal speed, not to
            // the speed set before.
            if (Time.timeScale > 0)
            {
                Time.timeScale = 0;
            }
            else
            {
                Time.timeScale = 1;
            }
            return;
        }
        if (canSelect == true)
        {
            sprite.sprite = view.onClickSprite;
            canSelect = false;
            if (view.name.Equals("KeyIn"))
            {
                // Each value must be below the length of the base game strip for the same reel, so
                // it is a valid stop index; with a 30-symbol strip, 0 to 29 pass and 30 shows
                // "ovr".
                rng.demoKeyInRNG = new UInt32[fields.Length];
                UInt32 parse = 0;
                for (byte i = 0; i < fields.Length; i++)
                {
                    parse = 0;
                    if (UInt32.TryParse(fields[i].text, out parse) == true)
                    {
                        if (parse < strips.getBaseGameStripByReelNum(i).Length)
                        {
                            rng.demoKeyInRNG[i] = parse;
                        }
                        else
                        {
                            fields[i].text = "ovr";
                            canSelect = true;
                            onExit();
                            return;
                        }
                    }
                    else
                    {
                        // Empty, non-numeric or negative text fails UInt32.TryParse. The button is
                        // unlocked and reset so the entry can be corrected, and no selection is
                        // sent.
                        fields[i].text = "err";
                        canSelect = true;
                        onExit();
                        return;
                    }
                }
            }
            dispatcher.Dispatch(ButtonEvent.ButtonEvents.DEMO_BTN_SELECTED, view.name);
        }
    }

    private void onOver()
    {
        if (canSelect == true)
        {
            // Hover changes the sprite only while selectable, so a clicked button keeps its click
            // sprite until the win display ends.
            sprite.sprite = view.onOverSprite;
        }
    }

    private void onExit()
    {
        if (canSelect == true)
        {
            sprite.sprite = view.onOutSprite;
        }
    }
}
