/*
 * Refreshes one value Text after a coin setting button is clicked. It listens for CLICK_BUTTON on
 * the context dispatcher, and for the view's ON_DESTROY, which unsubscribes both. Every instance
 * receives every click, and the event data is the clicked button's name. Only the instance whose
 * view has that name asks the platform service for the value with true and shows it.
 */
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class CoinSettingTextMediator : EventMediator
{
    static Dictionary<string, int> bs;

    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher contextDispatcher { get; set; }

    [Inject]
    public CoinSettingTextView view
    {
        get;
        set;
    }

    [Inject]
    public IPlatFormService platForm
    {
        get;
        set;
    }

    void Listen(bool IsListen)
    {
        contextDispatcher.UpdateListener(IsListen, CoinSettingButtonEvent.ButtonEvents.CLICK_BUTTON, onViewIsClick);
        // The view's own ON_DESTROY leads to OnRemove, which detaches both listeners.
        view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
    }

    public override void OnRegister()
    {
        Listen(true);
    }

    public override void OnRemove()
    {
        Listen(false);
    }

    ~CoinSettingTextMediator()
    {
        Debug.Log("~CoinSettingTextMediator");
    }

    /// <summary>
    /// 如果value为0则显示OFF，否则显示数值
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public string geStringViewFormat(int value)
    {
        // Same mapping as in CoinSettingCanvasMediator: 0 shows "OFF", any other value its number.
        if (value == 0) return "OFF";
        return value.ToString();
    }

    public void onViewIsClick(IEvent evt)
    {
        // evt.data is read as the clicked button's name. Example: a click dispatching "CoinOut"
        // updates only the text whose view is named "CoinOut", showing "OFF" if
        // GetCoinOutValuse(true) returns 0. Names not listed fall to default.
        switch ((string)evt.data)
        {
            case "CoinWay1":
                if (view.name.Equals("CoinWay1"))
                {
                    view.GetComponent<Text>().text = geStringViewFormat(platForm.GetCoinWay1Value(true));
                }
                break;
            case "CoinWay2":
                if (view.name.Equals("CoinWay2"))
                {
                    view.GetComponent<Text>().text = geStringViewFormat(platForm.GetCoinWay2Value(true));
                }
                break;
            case "CoinWay3":
                if (view.name.Equals("CoinWay3"))
                {
                    view.GetComponent<Text>().text = geStringViewFormat(platForm.GetCoinWay3Value(true));
                }
                break;
            case "TicketAcceptorInhibit":
                if (view.name.Equals("TicketAcceptorInhibit"))
                {
                    // This value is already a string and is shown without the "OFF" mapping; the
                    // same holds for CoinOutSwitch below.
                    view.GetComponent<Text>().text = (platForm.GetTAInhibit(true));
                }
                break;
            case "TicketAcceptor1":
                if (view.name.Equals("TicketAcceptor1"))
                {

                    view.GetComponent<Text>().text = geStringViewFormat(platForm.GetTA1Value(true));
                }
                break;
            case "TicketAcceptor2":
                if (view.name.Equals("TicketAcceptor2"))
                {

                    view.GetComponent<Text>().text = geStringViewFormat(platForm.GetTA2Value(true));
                }
                break;
            case "TicketAcceptor3":
                if (view.name.Equals("TicketAcceptor3"))
                {
                    view.GetComponent<Text>().text = geStringViewFormat(platForm.GetTA3Value(true));
                }
                break;
            case "TicketAcceptor4":
                if (view.name.Equals("TicketAcceptor4"))
                {

                    view.GetComponent<Text>().text = geStringViewFormat(platForm.GetTA4Value(true));
                }
                break;
            case "AttendantKeyIn":
                if (view.name.Equals("AttendantKeyIn"))
                {
                    view.GetComponent<Text>().text = geStringViewFormat(platForm.GetKeyInValue(true));
                }
                break;
            case "AttendantKeyOut":
                if (view.name.Equals("AttendantKeyOut"))
                {
                    view.GetComponent<Text>().text = geStringViewFormat(platForm.GetKeyOutValue(true));
                }
                break;
            case "CoinOut":
                if (view.name.Equals("CoinOut"))
                {
                    view.GetComponent<Text>().text = geStringViewFormat(platForm.GetCoinOutValuse(true));
                }
                break;
            case "CoinOutSwitch":
                if (view.name.Equals("CoinOutSwitch"))
                {
                    view.GetComponent<Text>().text = platForm.GetCoinOutSwitchValuse(true);
                }
                break;

            default:
                break;
        }

    }
}
