/*
 * Empty canvas view that MachineTestingCanvasMediator parents its generated buttons under.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

public class MachineTestingCanvasView : View {
}
