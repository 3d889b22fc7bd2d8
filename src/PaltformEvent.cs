/*
 * Event keys for platform actions; MetersCommand handles InitShitMeters, and EraseStorage has
 * ordinal 0.
 */
using UnityEngine;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.impl;

public class PaltformEvent
{
	public enum InputEvents
	{
		
		EraseStorage,
		InitShitMeters
		
	}
}
