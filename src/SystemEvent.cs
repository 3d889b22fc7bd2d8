/*
 * Defines the system event vocabulary: where an event comes from, its type, game and platform
 * event codes, system events and websocket events, plus label text for event codes. The
 * MonoBehaviour has only static arrays and enums.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class SystemEvent : MonoBehaviour
{
    /// <summary>
    /// Labels line up by index with GameEventCodes, so (int)code picks its label and both must be
    /// reordered together; the four read as game exception, add credit, wash credit and game start.
    /// </summary>
    public static string[] GameEventCodesString = new string[]{
            "遊戲例外錯誤",
            "開分",
            "洗分",
            "啟動遊戲"
    };

    public static string[] PlatEventCodesString = new string[]{
            "平台例外錯誤",
            "SRAM Compare Error",
            "SRAM Read/Write Error"
    };
        
    public enum EventForms
    {
        GAME,
        PLAT_FORM,
    }

    public enum EventTypes
    {
        HAND_PAY,
        CASH_OVER,
        CREDIT,
        ERROR_LOCK,
        SERVER_LOCK,
        GAME_SYSTEM_EVENT,
        WEB_SOCKET_ERROR
    }

    public enum GameEventCodes
    {
        GAME_EXCEPTION,
        ADD_CREDIT,
        WASH_CREDIT,
        GAME_APPLICATION_START
    }

    public enum PlatEventCodes
    {
        PLATFORM_EXCEPTION
    }

    public enum SystemEvents
    {
        OPEN_DEMO_MODE,
        OPEN_AUTO_SPIN_MODE,
        CLOSE_DEMO_MODE,

        INIT_LOG,

        HIDE_IOS_START_BOARD,

        TOTAL_MEMORY,

        HAVE_ERROR,

        HAVE_SERVER_COMMAND,

        CHANGE_GAME_MENU_SET,

        DO_AWARD,

        LOCK_MACHINE,

        CACLUTE_SIGANATURE,
        WEB_SOCKET_CLOSE,
    }

    public enum WebsocketEvents
    {
        INIT_DONE,
    }
}
