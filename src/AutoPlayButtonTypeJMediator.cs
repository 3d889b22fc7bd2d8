/*
 * Swaps the auto-play button's label between a start sprite and a stop sprite, both built from
 * bundle textures at init. The stop label is shown only while auto play is on in the base game. On
 * removal, the sprite not currently shown is destroyed here.
 */
using static GamesEvent;
using UnityEngine;

public class AutoPlayButtonTypeJMediator : AutoPlayButtonMediator
{
    //按鈕的精靈，開始或停止
    protected Sprite autoTxt = new Sprite();
    protected Sprite stopTxt = new Sprite();

    public override void OnRemove()
    {
        // The base destroys the label shown; the other one is destroyed here.
        Object.Destroy(btnTitleSr.sprite == autoTxt ? stopTxt : autoTxt);
        base.OnRemove();
    }

    //自動播放狀態改變時切換按鈕文字
    protected override void onChangeAutoPlay()
    {
        // Auto play that is on outside the base game still shows the start label.
        if (state.autoPlayState == AutoPlayStates.AUTO_PLAY_ON && state.currentScene==GameScenes.BASE_GAME)
        {
            btnTitleSr.sprite = stopTxt;
        }
        else
        {
            btnTitleSr.sprite = autoTxt;
        }
    }

    protected override void onExit()
    {
        // Unlike onChangeAutoPlay, exit checks only the auto-play state and ignores the scene.
        if (state.autoPlayState == AutoPlayStates.AUTO_PLAY_OFF)
        {
            btnTitleSr.sprite = autoTxt;
        }
        else
        {
            btnTitleSr.sprite = stopTxt;
        }
    }

    protected override void initObjData()
    {
        Texture2D texture2D = objs.baseGameBundle.LoadAsset<Texture2D>("auto_btn_text");
        // The rect covers the whole texture and the pivot sits at its centre.
        autoTxt = Sprite.Create(texture2D, new Rect(0, 0, (float)texture2D.width, (float)texture2D.height), new Vector2(0.5f, 0.5f));
        texture2D = null;
        texture2D = objs.baseGameBundle.LoadAsset<Texture2D>("stop_btn_text");
        stopTxt = Sprite.Create(texture2D, new Rect(0, 0, (float)texture2D.width, (float)texture2D.height), new Vector2(0.5f, 0.5f));
        texture2D = null;
        btnTitleSr.sprite = autoTxt;
    }
}
