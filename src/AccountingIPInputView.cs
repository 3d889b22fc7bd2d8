/*
 * Input field that broadcasts IP_ITEM_SELECTED with its name when selected; the text mediators map
 * that name to a field number from one to five.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.mediation.impl;

public class AccountingIPInputView : View 
{
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public strange.extensions.dispatcher.eventdispatcher.api.IEventDispatcher contextdispatcher { get; set; }

	public void isOnSelected()
	{
        contextdispatcher.Dispatch(AccountingSystemEvent.itemEvent.IP_ITEM_SELECTED, this.name);
	}

	public void isOnUnSelected()
	{
	}

}
