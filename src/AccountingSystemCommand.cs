/*
 * Handles the accounting-system save event by casting the dispatched event type to SaveEvent. For
 * SAVE_SETTING it passes the injected websocket state to the platform service's accounting-setting
 * save. Every other value does nothing.
 */
using UnityEngine;



using strange.extensions.command.impl;

public class AccountingSystemCommand : EventCommand
{

	
	[Inject]
	public IPlatFormService platform{get;set;}
	
	[Inject]
	public IWebsocketState ws_state{get;set;}
	
	public override void Execute ()
	{
		switch ((AccountingSystemEvent.SaveEvent)evt.type) 
		{
		
		case AccountingSystemEvent.SaveEvent.SAVE_SETTING:
			{
			
				platform.saveAccountingSystemSetting(ws_state);
		
			
				break;
			}
		default:
			{
				break;
			}
			
		}

	}
}
