/*
 * Dims the reel area with a background mask and one mask sprite per reel cell, uncovering the
 * cells that matter. OnRegister builds the mask grid from child objects, and events then toggle
 * it. A win line uncovers its positions, and a slow stop of reel 4 uncovers that column plus the
 * cells flagged in rng.allS1Position. The matching stop event or a free-game retrigger hides
 * everything, and isShowExpect ties the slow-stop reveal to its own stop event.
 */
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

public class MaskMediator : CommonMediator
{
    /// <summary>
    /// Indexed [reelX][reelY] and sized by strips.reelXCount and reelYCount.
    /// </summary>
    protected SpriteRenderer[][] masks;
    protected SpriteRenderer bgMask;

    /// <summary>
    /// Set while the reel-4 slow-stop reveal is shown, so that only this reveal is undone when reel
    /// 4 stops.
    /// </summary>
    protected bool isShowExpect;

    [Inject]
    public new MaskView view
    {
        get;
        set;
    }

    [Inject]
    public IMathStrips strips
    {
        get;
        set;
    }

    [Inject]
    public IMathRNG rng
    {
        get;
        set;
    }
    /// <summary>
    /// ビュー初期化、データを初期化して、リストナーメソッド登録
    /// </summary>
    public override void OnRegister()
    {
        isShowExpect = false;
        bgMask = view.GetComponent<SpriteRenderer>();
        Texture2D tex = objs.screenBundle.LoadAsset<Texture2D>("base_game_bg");
        // Wraps the whole texture in a sprite with a centered pivot.
        bgMask.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        tex = null;
        masks = new SpriteRenderer[strips.reelXCount][];
        for (byte reelX = 0; reelX < strips.reelXCount; reelX++)
        {
            masks[reelX] = new SpriteRenderer[strips.reelYCount];
            for (byte reelY = 0; reelY < strips.reelYCount; reelY++)
            {
                // Child names join the two indexes, e.g. reel 2, row 1 finds symbol_mask_21; a
                // missing child throws here.
                masks[reelX][reelY] = view.transform.FindChild("symbol_mask_" + reelX + reelY).GetComponent<SpriteRenderer>();
            }
        }
        Listen(true);
    }

    public override void OnRemove()
    {
        bgMask = null;
        for (byte reelX = 0; reelX < strips.reelXCount; reelX++)
        {
            for (byte reelY = 0; reelY < strips.reelYCount; reelY++)
            {
                masks[reelX][reelY] = null;
            }
            masks[reelX] = null;
        }
        masks = null;
        Listen(false);
    }

    /// <summary>
    /// リストナーメソッド登録と登録解除
    /// </summary>
    /// <param name="IsListen"></param>
    protected void Listen(bool IsListen)
    {
        dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.SHOW_SYMBOL_MASK, onShowSymbolMask);
        view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
        dispatcher.UpdateListener(IsListen, ReelEvent.ReelEvents.STOP_RELL_ONE_BY_ONE_AND_SLOW, onReelExpectShowMask);
        dispatcher.UpdateListener(IsListen, ReelEvent.ReelEvents.ON_REEL_IS_STOPED, onReelExpectShowMaskDone);
        dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.FREE_RETRIGGER, onHideSymbolMask);
    }



    /// <summary>
    /// フリーゲーム：リスールの状態
    /// </summary>
    /// <param name="evt"></param>
    protected virtual void onReelExpectShowMask(IEvent evt)
    {
        // Acts only when the text of the event data parses to 4, that is, for the reel with index
        // 4.
        if (byte.Parse(evt.data.ToString()) == 4)
        {
            isShowExpect = true;
            bgMask.enabled = true;
            for (byte reelX = 0; reelX < strips.reelXCount; reelX++)
            {
                for (byte reelY = 0; reelY < strips.reelYCount; reelY++)
                {
                    // Column 4 and the cells flagged in allS1Position stay uncovered; every other
                    // cell is masked.
                    if (reelX == 4 || rng.allS1Position[reelX, reelY])
                    {
                        masks[reelX][reelY].enabled = false;
                    }
                    else
                    {
                        masks[reelX][reelY].enabled = true;
                    }
                }
            }
        }
    }

    protected void onReelExpectShowMaskDone(IEvent evt)
    {
        // This cast needs the data to be a boxed int, unlike the text parse in
        // onReelExpectShowMask.
        if (isShowExpect && (int)evt.data == 4)
        {
            isShowExpect = false;
            onHideSymbolMask();
        }
    }

    /// <summary>
    /// シンボルマスク表示
    /// </summary>
    /// <param name="evt"></param>
    protected void onShowSymbolMask(IEvent evt)
    {
        // Starts from a fully masked grid, so the cells of a previous win line are covered again.
        bgMask.enabled = true;
        for (byte reelX = 0; reelX < strips.reelXCount; reelX++)
        {
            for (byte reelY = 0; reelY < strips.reelYCount; reelY++)
            {
                masks[reelX][reelY].enabled = true;
            }
        }
        var winLine = (GameWebSocketServer.ServerResponseWinLineDetail)evt.data;
        // Each position holds a reel index and then a row index, e.g. [2,1] uncovers masks[2][1].
        for (byte p = 0; p < winLine.Position.Count; p++)
        {
            masks[winLine.Position[p][0]][winLine.Position[p][1]].enabled = false;
        }
    }

    /// <summary>
    /// リストするメソッドキャンセル
    /// </summary>
    protected void onHideSymbolMask()
    {
        // Used by the retrigger and by the end of the slow-stop reveal.
        bgMask.enabled = false;
        for (byte reelX = 0; reelX < strips.reelXCount; reelX++)
        {
            for (byte reelY = 0; reelY < strips.reelYCount; reelY++)
            {
                masks[reelX][reelY].enabled = false;
            }
        }
    }

    private void initObjData()
    {

    }

}
