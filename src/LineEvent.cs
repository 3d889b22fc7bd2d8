/*
 * Declares the line display event keys: hiding and showing lines, flicker patterns with their done
 * events, wild animation start and history line display. The MonoBehaviour holds only this enum.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class LineEvent : MonoBehaviour
{
    public enum LineEvents
    {
        HIDE_ALL_LINE,
        SHOW_SINGLE_LINE,
        SHOW_EXPECT_LINE,
        SHOW_ALL_LINES,
        SHOW_LINE,

        FLICKER_ALL_THE_TIME,
        FLICKER_ONCE,

        FLICKER_ONE_TIME,
        FLICKER_ONE_TIME_DONE,
        FLICKER_THREE_TIME,
        FLICKER_THREE_TIME_DONE,

        START_PLAY_WILD_ANIMATION,

        HISTORY_SHOW_ONE_LINE,

        HISTORY_LOOP_LINES,

        QUICK_FLICKER_ONE_TIME
    }
}
