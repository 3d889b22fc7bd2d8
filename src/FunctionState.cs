/*
 * State for the function-setting screen: selected button name, a number-entry flag and
 * denomination selection flags.
 */
using UnityEngine;



public class FunctionState : IFunctionState
{
	
	public FunctionState()
	{
		// Ten slots, matching the ten DenomSelection slots in strFunctionSetting.
		DenomSelection = new bool[10];
	}
	
	public string SelectBtnName{get;set;}
	
	
	public bool NumberInputing{get;set;}
	
	
	public bool[] DenomSelection{get;set;}
	


}
