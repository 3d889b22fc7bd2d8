/*
 * On InitShitMeters it asks the platform to initialize the shift meters and then the shift credit
 * meter, in that order. Other events do nothing.
 */
using UnityEngine;
using strange.extensions.command.impl;

public class MetersCommand : EventCommand
{
	
	[Inject]
	public IPlatFormService platform{get;set;}
	
	public override void Execute ()
	{
		switch ((PaltformEvent.InputEvents)evt.type) 
		{
		
		case PaltformEvent.InputEvents.InitShitMeters:
			{
		
				platform.InitShiftMeters();
			platform.InitShiftCreditMeter();
				
				break;
			}
		default:
			{
				break;
			}
			
		}

	}
}
