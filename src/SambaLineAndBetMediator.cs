/*
 * Shows the current bet, taken from betList at betIndex and formatted with group separators. It
 * replaces the button label with a sprite made from the bet_btn_text texture.
 */
using UnityEngine;

public class SambaLineAndBetMediator : LineAndBetMediator
{
    //修改押注額的public字眼
    protected override void initObjData()
    {
        bet.text = string.Format("{0:#,0}", game.betList[game.betIndex]);
        Texture2D texture2D = objs.baseGameBundle.LoadAsset<Texture2D>("bet_btn_text");
        btnTitleSr.sprite = Sprite.Create(texture2D, new Rect(0, 0, (float)texture2D.width, (float)texture2D.height), new Vector2(0.5f, 0.5f));
        texture2D = null;
    }
}
