using UnityEngine;

//stop rolling status for floatinghead
public class Reel20StopRollingBehaviour : StateMachineBehaviour {
	
	/// <summary>
	/// Each stop state advances symbolLocation one step along the cycle 0, -2, -1, 0, so the reel
	/// lands one symbol later.
	/// </summary>
	public override void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		
		if(stateInfo.IsName("stopRollingBy0")){//change the symbolLocation to right one
			// Slow and normal stop states map the same way; only the state name differs.
			animator.SetInteger("symbolLocation",-2);
		} else if(stateInfo.IsName("stopRollingBy-2")){//change the symbolLocation to right one
			animator.SetInteger("symbolLocation",-1);
		} else if(stateInfo.IsName("stopRollingBy-1")){//change the symbolLocation to right one
			animator.SetInteger("symbolLocation",0);
		} else if(stateInfo.IsName("SlowStopRollingBy0")){//change the symbolLocation to right one
			animator.SetInteger("symbolLocation",-2);
		} else if(stateInfo.IsName("SlowStopRollingBy-2")){//change the symbolLocation to right one
			animator.SetInteger("symbolLocation",-1);
		} else if(stateInfo.IsName("SlowStopRollingBy-1")){//change the symbolLocation to right one
			animator.SetInteger("symbolLocation",0);
		}

		// Clearing these three flags together lets the controller issue the next spin; stopTo -99
		// marks no pending stop target.
		animator.SetBool("rolling", false);//set rolling to false
		animator.SetInteger("stopTo",-99);//レールストップを解除します
		animator.SetBool("wantStop",false);//set wantStop to false
	}
}
