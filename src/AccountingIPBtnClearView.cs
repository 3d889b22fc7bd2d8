/*
 * Clear button that broadcasts CLEAR with its GameObject name; the IP text mediators and the
 * canvas mediator act on it.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.mediation.impl;

public class AccountingIPBtnClearView : View 
{
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public strange.extensions.dispatcher.eventdispatcher.api.IEventDispatcher contextdispatcher { get; set; }

	public void isOnClick()
	{
        contextdispatcher.Dispatch(AccountingSystemEvent.ButtonEvent.CLEAR, this.name);
	}

}
