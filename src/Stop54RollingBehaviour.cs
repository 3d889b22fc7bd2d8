/*
 * On entering a stop state, sets symbolLocation from the state's name, then ends the roll: rolling
 * and wantStop become false and stopTo becomes -99. The mapping steps through six positions,
 * 0→1→2→3→-2→-1→0. Each stopRollingByN state writes the position after N, and the
 * SlowStopRollingBy states use the same mapping.
 */
using UnityEngine;

public class Stop54RollingBehaviour : StateMachineBehaviour {
	
	public override void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		
		// Example: entering stopRollingBy3 sets symbolLocation to -2, the step after 3 in the
		// cycle.
		if(stateInfo.IsName("stopRollingBy0")){
			animator.SetInteger("symbolLocation",1);
		} else if(stateInfo.IsName("stopRollingBy1")){
			animator.SetInteger("symbolLocation",2);
		} else if(stateInfo.IsName("stopRollingBy2")){
			animator.SetInteger("symbolLocation",3);
		} else if(stateInfo.IsName("stopRollingBy3")){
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
			animator.SetInteger("symbolLocation",3);
		} else if(stateInfo.IsName("SlowStopRollingBy3")){
			animator.SetInteger("symbolLocation",-2);
		} else if(stateInfo.IsName("SlowStopRollingBy-2")){
			animator.SetInteger("symbolLocation",-1);
		} else if(stateInfo.IsName("SlowStopRollingBy-1")){
			animator.SetInteger("symbolLocation",0);
		}

		// These three lines run for any state, even one whose name matched no branch;
		// symbolLocation then keeps its old value.
		animator.SetBool("rolling", false);
		animator.SetInteger("stopTo",-99);
		animator.SetBool("wantStop",false);
	}
}
