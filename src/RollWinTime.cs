/*
 * Turns a win amount into a rolling time in seconds, capped at 60, and gives jackpot wins a fixed
 * 5 seconds.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

public class RollWinTime : IRollWinTime
{
    private int bigTimeBase = 0;
    private int timeBase = 30; // 滾分時間基數


    public float getRollingTimeByWinAmount(double winAmount)
    {
        float time = 1.0f;

        // 一般派彩
        if (winAmount > 10000.0)
        {
            // Here winAmount / floor(winAmount / 60) is at least 60, e.g. 10001 gives base 166 and
            // 60.25, so after the cap this branch always yields 60.
            bigTimeBase = (int)(winAmount / 60);
            time = (float)winAmount / (float)bigTimeBase;
        }
        else
        {
            // e.g. 300 gives 10 s, 3000 gives 100 s capped to 60, and 0 gives 0.
            time = (float)winAmount / (float)timeBase;
        }

        // 如果會超過60秒 就要拉時間
        if (time > 60)
        {
            time = 60.0f;
        }

        return time;
    }

    /// <summary>
    /// 一律設定為5秒內(若有小數後續滾分還是會貼到一致）
    /// </summary>
    public float getJPRollingTimeByWinAmount(double winAmount)
    {
        return 5.0f;
    }
}
