/*
 * Event keys for hardware I/O buttons. ButtonStatus names a press change, IOButtonEvents names
 * numbered buttons BTN_0 to BTN_17, and the two named enums list output and input keys.
 */
using UnityEngine;




using strange.extensions.dispatcher.eventdispatcher.api;

using strange.extensions.dispatcher.eventdispatcher.impl;
	



public class IOButtonEvent
{
	
	public enum ButtonStatus {
		PRESSED,
	    RELEASED,
	    NO_CHANGE
	};
	
	public enum IOButtonEvents 
	{

		/// <summary>
		/// InitMachineCommand acts on BTN_0 only.
		/// </summary>
		BTN_0,
		BTN_1,
		BTN_2,
		BTN_3,
		BTN_4,
		BTN_5,
		BTN_6,
		BTN_7,
		BTN_8,
		BTN_9,
		BTN_10,
		BTN_11,
		BTN_12,
		BTN_13,
		BTN_14,
		BTN_15,
		BTN_16,
		BTN_17
	}
	
	/// <summary>
	/// Output and input enums match up to Spin (ordinal 8) and then diverge: CoinOutSwitch is 9
	/// here while AttendantKeyIn is 9 in InputButtonEvents, so ordinals must not be shared between
	/// them.
	/// </summary>
	public enum OutputButtonEvents
	{
		MaximumBet ,
		CreditOut ,
		AutoPlay ,
		StopFirstReel ,
		StopSecondReel ,
		StopThirdReel ,
		StopFourthReel,
		StopFifthReel ,
		Spin ,
		CoinOutSwitch ,
		AttendantKeyInMeter ,
		AttendantKeyOutMeter ,
		CoinInMeter ,
		CoinOutMeter
		
		
	}
	
	public enum InputButtonEvents {
		MaximumBet ,
		CreditOut ,
		AutoPlay ,
		StopFirstReel ,
		StopSecondReel ,
		StopThirdReel ,
		StopFourthReel ,
		StopFifthReel ,
		Spin ,
		AttendantKeyIn ,
		AttendantKeyOut ,
		AttendantKey ,
		CheckAccount,
		SettingMenu,
		CoinIn,
		CoinOut,
		Denom,
		Help,
		HelpExit,
		OpenHistory,
		DemoOn,
		AutoSpinOn,
		Escape,
		BigWinOff,
		test
	}
	

}
