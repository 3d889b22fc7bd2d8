/*
 * Same stop handling as Stop54RollingBehaviour, but on a five-position cycle 0→1→2→-2→-1→0.
 * Entering stopRollingByN or SlowStopRollingByN sets symbolLocation to the position after N.
 * Rolling and wantStop are then cleared and stopTo is set to -99.
 */
using UnityEngine;

public class StopRollingBehaviour : StateMachineBehaviour {

    	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if(stateInfo.IsName("stopRollingBy0")){
			animator.SetInteger("symbolLocation",1);
		} else if(stateInfo.IsName("stopRollingBy1")){
			animator.SetInteger("symbolLocation",2);
		} else if(stateInfo.IsName("stopRollingBy2")){
			animator.SetInteger("symbolLocation",-2);
		} else if(stateInfo.IsName("stopRollingBy-2")){
			animator.SetInteger("symbolLocation",-1);
		} else if(stateInfo.IsName("stopRollingBy-1")){
			animator.SetInteger("symbolLocation",0);
		} else if(stateInfo.IsName("SlowStopRollingBy0")){
			animator.SetInteger("symbolLocation",1);
		} else if(stateInfo.IsName("SlowStopRollingBy1")){
			animator.SetInteger("symbolLocation",2);
		} else if(stateInfo.IsName("SlowStopRollingBy2")){
			animator.SetInteger("symbolLocation",-2);
		} else if(stateInfo.IsName("SlowStopRollingBy-2")){
			animator.SetInteger("symbolLocation",-1);
		} else if(stateInfo.IsName("SlowStopRollingBy-1")){
			animator.SetInteger("symbolLocation",0);
		}
		// Runs even when no state name matched, leaving symbolLocation unchanged.
		animator.SetBool("rolling", false);
		animator.SetInteger("stopTo",-99);//レールストップを解除します
		animator.SetBool("wantStop",false);
	}
}
