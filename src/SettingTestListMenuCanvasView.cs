/*
 * Empty view marking the canvas where the menu mediator places its buttons.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

public class SettingTestListMenuCanvasView : View
{
}
