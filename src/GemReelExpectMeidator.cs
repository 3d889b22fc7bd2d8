/*
 * Reacts to a flicker event whose data is a reel index, and acts only for reels 4 and 3. Reel 4
 * lights its highlight, sets the animator flag, starts the particles, plays the light-on sound and
 * starts the delayed-audio coroutine. Reel 3 plays its stop sound after a delay.
 */
using GameWebSocketServer;
using UnityEngine;

public class GemReelExpectMeidator : ReelExpectMeidator
{
    //注入物件執行延伸動作
    protected override void onFlickOneTime(strange.extensions.dispatcher.eventdispatcher.api.IEvent evt)
    {
        //第五輪
        if (index == byte.Parse(evt.data.ToString()) && index == 4)
        {
            //第五輪亮燈
            sr.enabled = true;
            animator.SetBool("showExpect", true);
            partic.Play();
            partic.enableEmission = true;
            audio[0].clip = lightOnAudio;
            audio[0].loop = false;
            audio[0].volume = game.voiceLevel;
            audio[0].Play();
            view.StartCoroutine(delaPlayAudio());
        }
        //第四輪
        else if ((index == byte.Parse(evt.data.ToString()) && index == 3))
        {
            //第四輪停輪音延遲播放
            audio[1].clip = stopAudio;
            audio[1].loop = false;
            audio[1].volume = game.voiceLevel;
            // Unity counts this delay in samples at a 44.1 kHz reference, so 8820 is about 0.2 s.
            audio[1].Play(8820);//play == 播放延遲時間，速度會影響時間
        }
    }
}
