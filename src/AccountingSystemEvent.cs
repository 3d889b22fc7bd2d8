/*
 * Event keys for the accounting-system setting screen; AccountingSystemCommand casts evt.type to
 * SaveEvent.
 */
using UnityEngine;




using strange.extensions.dispatcher.eventdispatcher.api;

using strange.extensions.dispatcher.eventdispatcher.impl;
	

public class AccountingSystemEvent
{
	public enum SaveEvent
	{
		
		SAVE_SETTING,
		
	}
	
	public enum itemEvent
	{
		IP_ITEM_SELECTED,
	}
	
	public enum ButtonEvent
	{
		CLEAR,
		CONFIRM,
		USE_SYSTEM,
	}
	
	public enum NumEvent
	{
		/// <summary>
		/// ZEOR through NINE have ordinals 0 to 9, so each digit key's ordinal equals its digit,
		/// and DOT is 10.
		/// </summary>
		ZEOR,
	    ONE,
		TWO,
		THREE,
		FOUR,
		FIVE,
		SIX,
		SEVEN,
		EIGHT,
		NINE,
		DOT,
	}
	
}
