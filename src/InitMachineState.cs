/*
 * Holds two flags for the init-machine screen, waitThreadOutState and RAMClearDone.
 */
using UnityEngine;



public class InitMachineState : IInitMachineState
{

	
	public bool waitThreadOutState { get; set; }
	
	public bool RAMClearDone{ get; set; }
	
	
}
