/*
 * Empty canvas view that PasswordSettingCanvasMediator fills with its generated buttons.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

public class PasswordSettingCanvasView : View {
}
