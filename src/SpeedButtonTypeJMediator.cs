/*
 * Cycles Time.timeScale through 1, 2 and 3 on click, only in free game or in an idle base game.
 * Each step shows the matching label sprite and plays a voice clip at the voice volume. Sprites
 * and clips for speeds 1 to 3 are built at registration, so the speed value indexes them directly.
 */
using System;
using UnityEngine;

public class SpeedButtonTypeJMediator : SpeedButtonMediator
{
    //按鈕上顯示速度的精靈
    protected SpriteRenderer btnTitleSr;

    public override void OnRegister()
    {
        sp = view.GetComponent<SpriteRenderer>();
        btnTitleSr = view.transform.FindChild("text").GetComponent<SpriteRenderer>();
        audio = view.GetComponent<AudioSource>();
        Listen(true);
        if (state.currentScene == GamesEvent.GameScenes.FREE_GAME)
        {
            // The speed-button flag is set only when registering in free game.
            objs.speedBtn = true;
        }
        initObjData();
    }

    //Base game idle狀態或是free game
    protected override void onClick()
    {
        if (state.currentScene == GamesEvent.GameScenes.FREE_GAME ||
            (state.currentScene == GamesEvent.GameScenes.BASE_GAME && state.currentState == GamesEvent.GameStates.GAME_IDLE))
        {
            // The time scale is rounded to a byte and stepped up. For example, 2 becomes 3, and 3
            // becomes 4, which wraps to 1.
            byte intSpeed = Convert.ToByte(Time.timeScale);
            intSpeed++;
            if (intSpeed >= 4)
            {
                intSpeed = 1;
            }
            Time.timeScale = intSpeed;
            btnTitleSr.sprite = speedLevel[intSpeed];
            //播放對應速度的語音
            audio.clip = speedAudio[intSpeed];
            audio.volume = game.voiceLevel;
            audio.Play();
        }
    }

    protected override void initObjData()
    {
        // The arrays have four slots so that speeds 1 to 3 index them directly; slot 0 is never
        // filled.
        speedLevel = new Sprite[4];
        speedAudio = new AudioClip[4];
        Texture2D texture2D;
        for (byte i = 1; i < speedLevel.Length; i++)
        {
            texture2D = objs.baseGameBundle.LoadAsset<Texture2D>("speed_" + i);
            speedLevel[i] = Sprite.Create(texture2D, new Rect(0, 0, (float)texture2D.width, (float)texture2D.height), new Vector2(0.5f, 0.5f));
            speedAudio[i] = Resources.Load<AudioClip>("Music/basegame/Voice" + i);
        }
        // The label is set from the current scale only when it rounds to under 4; otherwise the
        // label is left unchanged.
        if (Convert.ToByte(Time.timeScale) < 4)
        {
            btnTitleSr.sprite = speedLevel[Convert.ToByte(Time.timeScale)];
        }
        texture2D = null;
    }
}
