/*
 * Mediator for a coin setting button; registration does nothing and removal and finalization only
 * log, so click reporting rests entirely with the view.
 */
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;


public class CoinSettingBtnMediator : EventMediator
{

    [Inject]
    public CoinSettingBtnView view { get; set; }

    public override void OnRegister()
    {
    }

    public override void OnRemove()
    {
        Debug.Log("CoinSettingBtnMediator OnRemove");
    }

    ~CoinSettingBtnMediator()
    {
        Debug.Log("~CoinSettingBtnMediator");
    }
}
