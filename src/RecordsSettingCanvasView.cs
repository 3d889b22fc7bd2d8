/*
 * Empty view marking the canvas that the records mediator fills with time texts.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

public class RecordsSettingCanvasView : View
{
}
