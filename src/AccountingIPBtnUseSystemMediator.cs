/*
 * Toggles whether the websocket link is used. A USE_SYSTEM click flips the flag according to the
 * ON/OFF label, then dispatches SAVE_SETTING so the canvas mediator redraws.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.mediation.impl;

public class AccountingIPBtnUseSystemMediator : EventMediator 
{
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public strange.extensions.dispatcher.eventdispatcher.api.IEventDispatcher contextDispatcher { get; set; }
	
    [Inject]
	public AccountingIPBtnUseSystemView view{get;set;}

    [Inject]
    public IWebsocketState ws_state { get; set; }

    [Inject]
    public IAccountingSystemState state { get; set; }

    /// <summary>
    /// Adds or removes both listeners together; the view's ON_DESTROY leads to OnRemove, so the
    /// context listener goes away with the button.
    /// </summary>
    private void Listen(bool IsListen)
    {
        contextDispatcher.UpdateListener
       (
            IsListen,
            AccountingSystemEvent.ButtonEvent.USE_SYSTEM,
            OnClick
       );
       
       view.dispatcher.UpdateListener
       (
            IsListen,
            GamesEvent.GameEvents.ON_DESTROY,
            OnRemove
       );
    }

    public override void OnRemove()
    {
        Listen(false);
    }

    public override void OnRegister()
    {
        Listen(true);
    }

    public void OnClick()
    {
        // The canvas mediator writes this label as ON or OFF; any text other than ON counts as
        // off, so the click turns the link on.
        if (this.transform.FindChild("UText_IsUseServer").GetComponent<UnityEngine.UI.Text>().text == "ON")
        {
            
            ws_state.isUsedWebSocket = false;
            contextDispatcher.Dispatch(AccountingSystemEvent.SaveEvent.SAVE_SETTING);
            // This is set after the save dispatch, so it replaces the status that the save's
            // listeners left in state.
            state.currenStateInfo = "目前設定為關閉系統連線，重新啟動後生效";
        }
        else
        {
            
            ws_state.isUsedWebSocket = true;
            contextDispatcher.Dispatch(AccountingSystemEvent.SaveEvent.SAVE_SETTING);
        }
    }


   
}
