/*
 * Holds a single flag, waitThreadOutState, for the meter screen.
 */
using UnityEngine;



public class MeterState : IMeterState
{

	
	public bool waitThreadOutState { get; set; }
	
}
