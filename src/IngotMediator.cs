/*
 * Drives one selectable ingot in the free-spin multiplier choice. Its flicker starts when
 * DRAW_FLY_DONE arrives, and it takes a pick by mouse or reel-stop button. The pick is written to
 * rng.freeGameMultiplierSelect and announced with ON_INGOT_SELECTED. When SHOW_INGOT_SELECTED
 * arrives, every ingot reveals its multiplier and the ingots not picked go dark. On start it can
 * also rebuild the final layout from recovery data or saved history.
 */
using System;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;

public class IngotMediator : CommonMediator
{
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher dispatcher { get; set; }

    [Inject]
    public IngotView view { get; set; }

    [Inject]
    public IMathRNG rng { get; set; }

    [Inject]
    public IFreeSelectGameHistory selectHistory { get; set; }

    [Inject]
    public IRecoveryGameState recoveryState { get; set; }

    [Inject]
    public IFreeSelectRecovery selectRecovery { get; set; }

    private SpriteRenderer symbolSprite;

    /// <summary>
    /// Index 0 holds the normal multiplier symbol and index 1 the dark symbol used on ingots that
    /// were not picked.
    /// </summary>
    private Sprite[] symbolSprites;

    private Animator animator;

    private MeshRenderer numberMesh;

    private TextMesh textMesh;

    /// <summary>
    /// Position of this ingot in the row, from 0 to 4. It is compared with the reel-stop buttons
    /// and used to index the multiplier arrays.
    /// </summary>
    public byte objIndex;

    private PolygonCollider2D collider;

    public override void OnRegister()
    {
        animator = view.GetComponent<Animator>();
        // The collider keeps its scene setting here. It is disabled only by recovery or by LOCK.
        collider = view.GetComponent<PolygonCollider2D>();
        numberMesh = view.transform.FindChild("number").GetComponent<MeshRenderer>();
        textMesh = view.transform.FindChild("number").GetComponent<TextMesh>();
        symbolSprite = view.transform.FindChild("symbol").GetComponent<SpriteRenderer>();
        symbolSprites = new Sprite[2];
        var tex = objs.freeSelectBundle.LoadAsset<Texture2D>("multi_symbol");
        symbolSprites[0] = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        tex = null;
        tex = objs.freeSelectBundle.LoadAsset<Texture2D>("multi_symbol_dark");
        symbolSprites[1] = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        tex = null;
        symbolSprite.sprite = symbolSprites[0];
        // The eighth character of the view's name (index 7) must be one digit, or Byte.Parse
        // throws.
        objIndex = Byte.Parse(view.name.Substring(7, 1));
        Listen(true);
        initData();
    }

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
    /// Adds the listeners when IsListen is true and removes the same set when it is false. OnRemove
    /// calls it with false.
    /// </summary>
    private void Listen(bool IsListen)
    {
        view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
        dispatcher.UpdateListener(IsListen, GamesEvent.DrawEvents.SHOW_INGOT_SELECTED, showOther);
        view.dispatcher.UpdateListener(IsListen, GamesEvent.DrawEvents.ON_INGOT_CLICK, onCickObj);
        dispatcher.UpdateListener(IsListen, GamesEvent.DrawEvents.DRAW_FLY_DONE, starFlickIngot);
        dispatcher.UpdateListener(IsListen, IOButtonEvent.InputButtonEvents.StopFirstReel, onCickBtn);
        dispatcher.UpdateListener(IsListen, IOButtonEvent.InputButtonEvents.StopSecondReel, onCickBtn);
        dispatcher.UpdateListener(IsListen, IOButtonEvent.InputButtonEvents.StopThirdReel, onCickBtn);
        dispatcher.UpdateListener(IsListen, IOButtonEvent.InputButtonEvents.StopFourthReel, onCickBtn);
        dispatcher.UpdateListener(IsListen, IOButtonEvent.InputButtonEvents.StopFifthReel, onCickBtn);
        dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.LOCK, locked);
    }

    private void starFlickIngot()
    {
        animator.SetTrigger("goFlick");
    }

    /// <summary>
    /// Lets the reel-stop buttons pick an ingot. Only a press, made before any multiplier is chosen
    /// and while layer 0 is in "flickIngot", selects the ingot whose objIndex matches the button.
    /// For example, StopFirstReel selects the ingot at index 0.
    /// </summary>
    private void onCickBtn(IEvent evt)
    {
        if ((IOButtonEvent.ButtonStatus)evt.data == IOButtonEvent.ButtonStatus.RELEASED) {
            return;
        }
        if (rng.haveSelectedMultiplier) {
            return;
        }
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("flickIngot")) {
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
    /// Shared end point for mouse and button picks. Setting haveSelectedMultiplier blocks further
    /// button picks on every ingot, and setting used blocks further mouse clicks on this one.
    /// </summary>
    private void onCickObj()
    {
        rng.haveSelectedMultiplier = true;
        animator.SetTrigger("selected");
        rng.freeGameMultiplierSelect = objIndex;
        view.used = true;
        dispatcher.Dispatch(GamesEvent.DrawEvents.ON_INGOT_SELECTED, objIndex);
    }

    /// <summary>
    /// Reveals this ingot's multiplier. Ingots not picked are marked used and switched to the dark
    /// animation, font and symbol, while the picked ingot keeps its normal look.
    /// </summary>
    private void showOther(IEvent evt)
    {
        if (rng.freeGameMultiplierSelect != objIndex) {
            view.used = true;
            animator.SetTrigger("goDark");
            numberMesh.material = view.darkFont;
            textMesh.text = rng.freeGameMultipliers[objIndex].ToString();
            symbolSprite.sprite = symbolSprites[1];
            numberMesh.enabled = true;
            symbolSprite.enabled = true;
        } else {
            textMesh.text = rng.freeGameMultipliers[objIndex].ToString();
            numberMesh.enabled = true;
            symbolSprite.enabled = true;
        }
    }

    private void initData()
    {
        if (recoveryState.needRecovery) {
            // Both recovery states come after the ingot pick, so both restore the same picked and
            // dark layout and turn the collider off.
            switch ((GamesEvent.FreeSelectEvents)selectRecovery.selectState) {
                case GamesEvent.FreeSelectEvents.INGOT_SELECTED:
                case GamesEvent.FreeSelectEvents.COIN_SELECTED:
                    collider.enabled = false;
                    if (selectRecovery.multiplierIndex == objIndex) {
                        animator.Play("IngotSelected", -1);
                        textMesh.text = selectRecovery.multipliers[selectRecovery.multiplierIndex].ToString();
                        numberMesh.enabled = true;
                        symbolSprite.enabled = true;
                    } else {
                        animator.Play("IngotDark", -1);
                        numberMesh.material = view.darkFont;
                        textMesh.text = selectRecovery.multipliers[objIndex].ToString();
                        symbolSprite.sprite = symbolSprites[1];
                        numberMesh.enabled = true;
                        symbolSprite.enabled = true;
                    }
                    break;
            }
        } else if (state.currentState == GamesEvent.GameStates.HISTORY) {
            if (selectHistory.multiplierIndex == objIndex) {
                animator.Play("IngotSelected", -1);
                textMesh.text = selectHistory.multipliers[selectHistory.multiplierIndex].ToString();
                numberMesh.enabled = true;
                symbolSprite.enabled = true;
            } else {
                animator.Play("IngotDark", -1);
                numberMesh.material = view.darkFont;
                textMesh.text = selectHistory.multipliers[objIndex].ToString();
                symbolSprite.sprite = symbolSprites[1];
                numberMesh.enabled = true;
                symbolSprite.enabled = true;
            }
        }
    }

    /// <summary>
    /// Freezes the animation and turns off clicks. The null check covers a LOCK that arrives after
    /// OnRemove has cleared the collider.
    /// </summary>
    private void locked()
    {
        animator.speed = 0;
        if (collider != null) {
            collider.enabled = false;
        }
    }


}
