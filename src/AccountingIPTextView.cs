/*
 * View for one address or port text; its mediator picks the field from this object's name and
 * listens on dispatcher for ON_DESTROY.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.mediation.impl;

public class AccountingIPTextView : View 
{
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public strange.extensions.dispatcher.eventdispatcher.api.IEventDispatcher contextdispatcher { get; set; }

    [Inject]
    public strange.extensions.dispatcher.eventdispatcher.api.IEventDispatcher dispatcher { get; set; }		
}
