/*
 * Animator state hook that asks the SymbolView on the animated object to change its icon each time
 * the state is entered.
 */
using UnityEngine;

public class ChangeSymbolIconBehaviour : StateMachineBehaviour {

	//refresh the symbol icon
	public override void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		// Needs a SymbolView on the same GameObject as the Animator.
		animator.gameObject.GetComponent<SymbolView>().changeIcon();
	}
}
