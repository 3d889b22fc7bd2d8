/*
 * Command that only writes a log line when executed.
 */
using UnityEngine;



using strange.extensions.command.impl;

public class GameMenuStartCommand : EventCommand
{
	

	public override void Execute ()
	{
		  Debug.Log ("GameMenuStartCommand Execute");
		  
	}
}
