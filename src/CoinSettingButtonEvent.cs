/*
 * Event keys for the coin-setting screen. ButtonEvents names the screen's button clicks: the three
 * coin ways, the ticket acceptor inhibit and TA1 to TA4, key in and out, and coin-out.
 * ViewChangeEvents names view updates for the coin ways and the inhibit button.
 */
using UnityEngine;




using strange.extensions.dispatcher.eventdispatcher.api;

using strange.extensions.dispatcher.eventdispatcher.impl;


public class CoinSettingButtonEvent
{
	
	public enum ButtonEvents {
		CLICK_BUTTON,
		CLICK_COINWAY1_BTN,
		CLICK_COINWAY2_BTN,
		CLICK_COINWAY3_BTN,
		CLICK_TICKET_ACCEPTOR_INHIBIT_BTN,
		CLICK_TA1_BTN,
		CLICK_TA2_BTN,
		CLICK_TA3_BTN,
		CLICK_TA4_BTN,
		CLICK_KEY_IN_BTN,
		CLICK_KEY_OUT_BTN,
		CLICK_COINOUT_SWITCH_BTN,
		CLICK_COIN_OUT_BTN
	};
	
	public enum ViewChangeEvents
	{
		CHANGE_CLICK_COINWAY1,
		CHANGE_CLICK_COINWAY2,
		CHANGE_CLICK_COINWAY3,
		CHANGE_TICKET_ACCEPTOR_INHIBIT_BTN
	}
}
