/*
 * Drives the gamble screen. On registration it shows the current total win and its doubled value,
 * builds ten history cells from a prefab, and fills them with suit sprites picked by
 * rng.pokerHistory. START_PLAY_GAMBLE and GAMBLE_ON_SELECT become Animator triggers, so the
 * animation controller carries the gamble sequence itself. OnRemove only unsubscribes; the created
 * cells stay as children of the view.
 */
using System;
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class DemoMediator : CommonMediator
{
    [Inject]
    public DemoView view
    {
        get;set;
    }

    [Inject]
    public IMathRNG rng
    {
        get; set;
    }

    private Animator animator;
    private TextMesh currentWin;
    private TextMesh doubleWin;
    private Sprite[] symbolSprites;
    private SpriteRenderer[] historys;

    public override void OnRegister()
    {
        animator = view.GetComponent<Animator>();
        currentWin = view.transform.FindChild("CurrentWin").GetComponent<TextMesh>();
        doubleWin = view.transform.FindChild("DoubleWin").GetComponent<TextMesh>();
        // Order matters, because each pokerHistory value indexes this array: 0 is spade, 1 heart,
        // 2 diamond and 3 club.
        symbolSprites = new Sprite[4];
        symbolSprites[0] = Resources.Load<Sprite>("Sprites/Gamble/Spade");
        symbolSprites[1] = Resources.Load<Sprite>("Sprites/Gamble/Heart");
        symbolSprites[2] = Resources.Load<Sprite>("Sprites/Gamble/Diamond");
        symbolSprites[3] = Resources.Load<Sprite>("Sprites/Gamble/Club");
        // Must be allocated before initData, which fills it.
        historys = new SpriteRenderer[10];
        initData();
        Listen(true);
    }

    public override void OnRemove()
    {
        Listen(false);
    }

    private void Listen(bool IsListen)
    {
        view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
        dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.START_PLAY_GAMBLE, startPlay);
        dispatcher.UpdateListener(IsListen, ButtonEvent.ButtonEvents.GAMBLE_ON_SELECT, onSelect);
    }

    private void startPlay()
    {
        animator.SetTrigger("startGamble");
    }

    private void onSelect(IEvent evt)
    {
        // Any data other than "red" counts as black.
        if(evt.data.ToString().Equals("red") == true)
        {
            animator.SetTrigger("selectRed");
        }
        else
        {
            animator.SetTrigger("selectBlack");
        }
    }

    private void setHistory()
    {
        for(byte i=0; i < 10; i++)
        {
            if (i < rng.pokerHistory.Count)
            {
                historys[i].enabled = true;
                historys[i].sprite = symbolSprites[rng.pokerHistory[i]];
            }
            else
            {
                historys[i].enabled = false;
            }
        }
    }

    private void initData()
    {

        // "{0:#,0}" adds group separators without decimals; for example, 12345 shows as 12,345 in
        // a culture that groups with commas.
        currentWin.text = (String.Format("{0:#,0}", rng.sumWinAmount));
        doubleWin.text = (String.Format("{0:#,0}", rng.sumWinAmount * 2));
        var prefab = Resources.Load<GameObject>("Prefabs/SlotGame/HistoryPokerSymbol");
        GameObject cell;
        for(byte i=0; i < 10; i++)
        {
            cell = GameObject.Instantiate(prefab);
            cell.transform.parent = view.transform;
            cell.name = "history_" + i;
            // Cells sit 0.5 units apart in one row, from x = 5 for i = 0 to x = 9.5 for i = 9.
            cell.transform.localPosition = new Vector3((float)(5 + 0.5d * i), -1, -1);
            historys[i] = cell.GetComponent<SpriteRenderer>();
            // At most the first ten history entries are shown, and cells beyond the history count
            // stay hidden.
            if (i < rng.pokerHistory.Count)
            {
                historys[i].enabled = true;
                historys[i].sprite = symbolSprites[rng.pokerHistory[i]];
            }
            else
            {
                historys[i].enabled = false;
            }
        }
    }
}
