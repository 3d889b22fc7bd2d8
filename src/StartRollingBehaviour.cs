/*
 * Sets the animator's canStop flag to false on entering this state and back to true on leaving it,
 * so canStop is false only while this state is active.
 */
using UnityEngine;

public class StartRollingBehaviour : StateMachineBehaviour {

    	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.SetBool("canStop", false);
	}
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.SetBool("canStop", true);
	}
}
