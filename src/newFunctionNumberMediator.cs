/*
 * Mediator for one number-pad key. On registration it caches the key's Text component and object
 * name, then subscribes to NumEvent.NUMBER on the shared context dispatcher and to
 * GameEvents.ON_DESTROY on its view's dispatcher. The ON_DESTROY event routes to OnRemove, which
 * undoes both subscriptions.
 */
using Platform;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;
using static GamesEvent;
using strange.extensions.context.api;
using static newFunctionSettingEvent;
using UnityEngine.UI;

public class newFunctionNumberMediator : EventMediator {
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher contextDispatcher  { get; set; }
    [Inject]
    public newFunctionNumberView view{ get; set; }

    infFunctionSetting m_FunctionSetting;
    Text myText;
    string myName;
    /// <summary>
    /// One flag drives both subscriptions, so Listen(true) in OnRegister and Listen(false) in
    /// OnRemove always add and remove the same pair.
    /// </summary>
    private void Listen(bool IsListen)
    {
        contextDispatcher.UpdateListener(IsListen, NumEvent.NUMBER, onViewIsClick);
        view.dispatcher.UpdateListener(IsListen, GameEvents.ON_DESTROY, OnRemove);
    }

    public override void OnRegister()
    {
        myText = GetComponent<Text>();
        myName = name;
        Listen(true);
    }

    public override void OnRemove()
    {
        Listen(false);
    }

    public void onViewIsClick(IEvent evt)
    {
        
    }


    ~newFunctionNumberMediator()
    {
        Debug.Log("~newFunctionNumberMediator");
    }
}
