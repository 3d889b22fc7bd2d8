/*
 * Drives one selectable coin in the free-spin choice screen, where it flickers, takes a pick by
 * mouse or reel-stop button, then reveals its spin count. The coin's position in the row comes
 * from its object name and is stored in objIndex. The pick is written to the shared IMathRNG and
 * announced with ON_COIN_SELECTED. When SHOW_COIN_SELECTED arrives, every coin reveals its value
 * and the coins not picked go dark. On start it can also rebuild its final look from recovery data
 * or from saved history instead of waiting for input.
 */
using System;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;

public class CoinMediator : CommonMediator
{
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher dispatcher { get; set; }

    [Inject]
    public CoinView view { get; set; }

    [Inject]
    public IMathRNG rng { get; set; }

    [Inject]
    public IFreeSelectGameHistory selectHistory { get; set; }

    [Inject]
    public IRecoveryGameState recoveryState { get; set; }

    [Inject]
    public IFreeSelectRecovery selectRecovery { get; set; }

    /// <summary>
    /// Child "symbol" renderer, which swaps between the two entries of symbolSprites.
    /// </summary>
    private SpriteRenderer symbolSprite;

    /// <summary>
    /// Index 0 holds the normal symbol and index 1 the dark symbol shown on coins that were not
    /// picked.
    /// </summary>
    private Sprite[] symbolSprites;

    private Animator animator;

    private MeshRenderer numberMesh;

    private TextMesh textMesh;

    /// <summary>
    /// Position of this coin in the row, from 0 to 4. It is compared with the reel-stop buttons and
    /// used to index the spin-count arrays.
    /// </summary>
    public byte objIndex;

    private PolygonCollider2D collider;

    public override void OnRegister()
    {
        animator = view.GetComponent<Animator>();
        collider = view.GetComponent<PolygonCollider2D>();
        // The coin cannot be clicked when it first appears; starFlickIngot turns the collider on
        // once coin picking starts.
        collider.enabled = false;
        numberMesh = view.transform.FindChild("number").GetComponent<MeshRenderer>();
        textMesh = view.transform.FindChild("number").GetComponent<TextMesh>();
        symbolSprite = view.transform.FindChild("symbol").GetComponent<SpriteRenderer>();
        symbolSprites = new Sprite[2];
        var tex = objs.freeSelectBundle.LoadAsset<Texture2D>("time_symbol");
        symbolSprites[0] = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        tex = null;
        tex = objs.freeSelectBundle.LoadAsset<Texture2D>("time_symbol_dark");
        symbolSprites[1] = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        tex = null;
        symbolSprite.sprite = symbolSprites[0];
        // The seventh character of the view's name (index 6) must be one digit, or Byte.Parse
        // throws. For example, a '3' at that position gives objIndex 3.
        objIndex = Byte.Parse(view.name.Substring(6, 1));
        // Listeners are added before initData runs, so a restored coin still reacts to later LOCK
        // or SHOW events.
        Listen(true);
        initData();
    }

    /// <summary>
    /// Runs when the view dispatches ON_DESTROY. It drops cached references and then removes every
    /// listener added by Listen.
    /// </summary>
    public override void OnRemove()
    {
        animator = null;
        collider = null;
        numberMesh = null;
        textMesh = null;
        for (byte i = 0; i < symbolSprites.Length; i++) {
            symbolSprites[i] = null;
        }
        symbolSprites = null;
        symbolSprite.sprite = null;
        symbolSprite = null;
        Listen(false);
    }

    /// <summary>
    /// Registers the handlers when IsListen is true and removes the same set when it is false.
    /// Events from the view go through view.dispatcher, and game-wide events go through the context
    /// dispatcher.
    /// </summary>
    private void Listen(bool IsListen)
    {
        view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
        dispatcher.UpdateListener(IsListen, GamesEvent.DrawEvents.SHOW_COIN_SELECTED, showOther);
        view.dispatcher.UpdateListener(IsListen, GamesEvent.DrawEvents.ON_INGOT_CLICK, onCickObj);
        dispatcher.UpdateListener(IsListen, IOButtonEvent.InputButtonEvents.StopFirstReel, onCickBtn);
        dispatcher.UpdateListener(IsListen, IOButtonEvent.InputButtonEvents.StopSecondReel, onCickBtn);
        dispatcher.UpdateListener(IsListen, IOButtonEvent.InputButtonEvents.StopThirdReel, onCickBtn);
        dispatcher.UpdateListener(IsListen, IOButtonEvent.InputButtonEvents.StopFourthReel, onCickBtn);
        dispatcher.UpdateListener(IsListen, IOButtonEvent.InputButtonEvents.StopFifthReel, onCickBtn);
        dispatcher.UpdateListener(IsListen, GamesEvent.DrawEvents.SHOW_INGOT_SELECTED, starFlickIngot);
        dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.LOCK, locked);
    }

    /// <summary>
    /// Starts the flicker animation and makes the coin clickable. It is used both for
    /// SHOW_INGOT_SELECTED and for recovering into the INGOT_SELECTED state.
    /// </summary>
    private void starFlickIngot()
    {
        animator.SetTrigger("goFlick");
        collider.enabled = true;
    }

    /// <summary>
    /// Lets the five reel-stop buttons stand in for mouse clicks. All coins receive each button
    /// event, but only the coin whose objIndex matches the button acts on it.
    /// </summary>
    private void onCickBtn(IEvent evt)
    {
        // Only presses count. A RELEASED event for the same button is ignored, so one press
        // selects once.
        if ((IOButtonEvent.ButtonStatus)evt.data == IOButtonEvent.ButtonStatus.RELEASED) {
            return;
        }
        // Once any coin has been picked, the shared flag blocks further button picks on every
        // coin.
        if (rng.haveSelectedTimes) {
            return;
        }
        // Buttons work only while layer 0 is in the "flickCoin" state, so a press before
        // flickering starts does nothing. For example, StopThirdReel pressed while flickering
        // selects the coin with objIndex 2.
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("flickCoin")) {
            switch ((IOButtonEvent.InputButtonEvents)evt.type) {
                case IOButtonEvent.InputButtonEvents.StopFirstReel:
                    if (objIndex == 0) {
                        onCickObj();
                    }
                    break;
                case IOButtonEvent.InputButtonEvents.StopSecondReel:
                    if (objIndex == 1) {
                        onCickObj();
                    }
                    break;
                case IOButtonEvent.InputButtonEvents.StopThirdReel:
                    if (objIndex == 2) {
                        onCickObj();
                    }
                    break;
                case IOButtonEvent.InputButtonEvents.StopFourthReel:
                    if (objIndex == 3) {
                        onCickObj();
                    }
                    break;
                case IOButtonEvent.InputButtonEvents.StopFifthReel:
                    if (objIndex == 4) {
                        onCickObj();
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Shared end point for mouse and button picks. It records the choice in rng and tells the rest
    /// of the game which index was chosen.
    /// </summary>
    private void onCickObj()
    {

        rng.haveSelectedTimes = true;
        animator.SetTrigger("selected");
        rng.freeSpinTimeSelect = objIndex;
        // Marks this coin used so CoinView ignores further mouse clicks on it.
        view.used = true;
        dispatcher.Dispatch(GamesEvent.DrawEvents.ON_COIN_SELECTED, objIndex);
    }

    /// <summary>
    /// Reveals this coin's spin count from rng.freeSpinTimes. A coin not picked is also marked used
    /// and switched to the dark font, dark symbol and "goDark" animation, while the picked coin
    /// keeps its normal look.
    /// </summary>
    private void showOther(IEvent evt)
    {
        if (rng.freeSpinTimeSelect != objIndex) {
            view.used = true;
            animator.SetTrigger("goDark");
            numberMesh.material = view.darkFont;
            textMesh.text = rng.freeSpinTimes[objIndex].ToString();
            symbolSprite.sprite = symbolSprites[1];
            numberMesh.enabled = true;
            symbolSprite.enabled = true;
        } else {
            textMesh.text = rng.freeSpinTimes[objIndex].ToString();
            numberMesh.enabled = true;
            symbolSprite.enabled = true;
        }
    }

    /// <summary>
    /// Sets the coin's starting look. With recovery pending it restores by the saved select state,
    /// and in HISTORY state it shows the stored outcome. Any other state leaves the coin waiting
    /// for input.
    /// </summary>
    private void initData()
    {
        if (recoveryState.needRecovery) {
            switch ((GamesEvent.FreeSelectEvents)selectRecovery.selectState) {
                case GamesEvent.FreeSelectEvents.INGOT_SELECTED:
                    starFlickIngot();
                    break;
                case GamesEvent.FreeSelectEvents.COIN_SELECTED:
                    // The coin whose index matches the saved timeIndex plays the selected pose.
                    // Every other coin plays the dark pose and shows its own value from the saved
                    // times array.
                    if (selectRecovery.timeIndex == objIndex) {
                        animator.Play("CoinSelected", -1);
                        textMesh.text = selectRecovery.times[selectRecovery.timeIndex].ToString();
                        numberMesh.enabled = true;
                        symbolSprite.enabled = true;
                    } else {
                        animator.Play("CoinDark", -1);
                        numberMesh.material = view.darkFont;
                        textMesh.text = selectRecovery.times[objIndex].ToString();
                        symbolSprite.sprite = symbolSprites[1];
                        numberMesh.enabled = true;
                        symbolSprite.enabled = true;
                    }
                    break;
            }
        } else if (state.currentState == GamesEvent.GameStates.HISTORY) {
            if (selectHistory.timeIndex == objIndex) {
                animator.Play("CoinSelected", -1);
                textMesh.text = selectHistory.times[selectHistory.timeIndex].ToString();
                numberMesh.enabled = true;
                symbolSprite.enabled = true;
            } else {
                animator.Play("CoinDark", -1);
                numberMesh.material = view.darkFont;
                textMesh.text = selectHistory.times[objIndex].ToString();
                symbolSprite.sprite = symbolSprites[1];
                numberMesh.enabled = true;
                symbolSprite.enabled = true;
            }
        }
    }

    /// <summary>
    /// Freezes this coin's animation and stops clicks. The null check covers a LOCK that arrives
    /// after OnRemove has cleared the collider.
    /// </summary>
    private void locked()
    {
        animator.speed = 0;
        if (collider != null) {
            collider.enabled = false;
        }
    }


}
