/*
 * Handles init-machine button events: on BTN_0 it asks the platform to erase storage, passing the
 * literal "test". Every event type is logged first, and other buttons do nothing more.
 */
using UnityEngine;
using strange.extensions.command.impl;

public class InitMachineCommand : EventCommand
{
	
	[Inject]
	public IPlatFormService platform{get;set;}
	
	public override void Execute ()
	{
		Debug.Log ("InitMachineCommand Execute ,event.type=" + evt.type);
		
		switch ((IOButtonEvent.IOButtonEvents)evt.type) 
		{
		
		case IOButtonEvent.IOButtonEvents.BTN_0:
			{
				platform.EraseStorage("test");
				
				break;
			}
		default:
			{
				break;
			}
			
		}

	}
}
