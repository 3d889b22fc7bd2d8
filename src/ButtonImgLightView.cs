/*
 * View for a lit button image with two injected dispatchers; on destruction it dispatches
 * ON_DESTROY on its local dispatcher so ButtonImgLightMediator removes its listeners.
 */
using UnityEngine;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;


public class ButtonImgLightView : View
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

    ~ButtonImgLightView()
    {
        Debug.Log("~CoinSettingTextView");
    }
}
