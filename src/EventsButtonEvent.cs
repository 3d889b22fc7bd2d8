/*
 * Event keys for previous-page and next-page buttons.
 */
using UnityEngine;





using strange.extensions.dispatcher.eventdispatcher.api;

public class EventsButtonEvent
{
	public enum ButtonEvents {
		PRE_PAGE,
		NEXT_PAGE
	};
}
