using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;


/// <summary>
/// 新改版的幣別Menu主頁面
/// </summary>
public class newFunctionDenomView : View
{
    /// <summary>
    /// For Mediator
    /// </summary>
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher contextdispatcher { get; set; }

    /// <summary>
    /// Global Dispatcher
    /// </summary>
    [Inject]
    public new IEventDispatcher dispatcher { get; set; }

    /// <summary>
    /// Lets the denomination mediator drop its listeners when this object goes away.
    /// </summary>
    void OnDestroy()
    {
        //Dispatch game destruction event for internal systems (Mediators/services) to pick up
        this.dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
    }

    /// <summary>
    /// Every denomination button sends its own name on one shared event; mediators filter by name.
    /// </summary>
    public void isOnClick()
    {
        contextdispatcher.Dispatch(newFunctionSettingEvent.DenomSelectionEvent.CLICK, this.name);
    }
    public void IsOnConfirm()
    {
        contextdispatcher.Dispatch(newFunctionSettingEvent.DenomSelectionEvent.CONFIRM, this.name);
    }
}
