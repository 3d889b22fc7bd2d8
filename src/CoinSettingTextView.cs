/*
 * View for a coin setting value text; on destruction it dispatches ON_DESTROY on its local
 * dispatcher so CoinSettingTextMediator removes its listeners.
 */
using UnityEngine;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;


public class CoinSettingTextView : View
{
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher contextdispatcher { get; set; }

    [Inject]
    public IEventDispatcher dispatcher { get; set; }

    public void isOnClick()
    {

    }

    void OnDestroy()
    {
        Debug.Log("CoinSettingTextView OnDestory");
        dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
    }

    ~CoinSettingTextView()
    {
        Debug.Log("~CoinSettingTextView");
    }
}
