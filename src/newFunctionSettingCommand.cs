/*
 * Handles the new function-setting save event: SAVE_DENOM_SELECTION asks the platform to save the
 * function-setting field named DenomSelection. Other values do nothing.
 */
using UnityEngine;



using strange.extensions.command.impl;

public class newFunctionSettingCommand : EventCommand
{

	
	[Inject]
	public IPlatFormService platform{get;set;}
	
	[Inject]
	public IWebsocketState ws_state{get;set;}
	
	public override void Execute ()
	{
		
		switch ((newFunctionSettingEvent.SaveEvent)evt.type) 
		{
		
		case newFunctionSettingEvent.SaveEvent.SAVE_DENOM_SELECTION:
			{
				platform.saveFunctionSettingByFieldName("DenomSelection");
			
				break;
			}
		default:
			{
				break;
			}
			
		}

	}
}
