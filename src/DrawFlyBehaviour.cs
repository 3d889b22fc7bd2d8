using UnityEngine;


/// <summary>
/// Symbol behaviour.
/// Manages symbol specific actions
/// </summary>
public class DrawFlyBehaviour : StateMachineBehaviour {

}
