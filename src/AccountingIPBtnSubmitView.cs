/*
 * Submit button that broadcasts CONFIRM with no payload; each IP text mediator then writes its
 * field into the websocket state and saves.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.mediation.impl;

public class AccountingIPBtnSubmitView : View 
{
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public strange.extensions.dispatcher.eventdispatcher.api.IEventDispatcher contextdispatcher { get; set; }

    [Inject]
    public IWebsocketState ws_state { get; set; }

	public void isOnClick()
	{
        contextdispatcher.Dispatch(AccountingSystemEvent.ButtonEvent.CONFIRM);
	}

}
