/*
 * Scene component for one reel that holds its index. It passes icon changes and its own
 * destruction to its view dispatcher, and reports a mouse click on the reel, with reelNum, to the
 * context dispatcher.
 */
using UnityEngine;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.context.api;
using static ButtonEvent;
using static GamesEvent;
using static ReelEvent;

public class ReelView : strange.extensions.mediation.impl.View{
	public int reelNum;

	[Inject]
	public IEventDispatcher dispatcher{ get; set;}

	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher contextDispatcher{ get; set;}

	public void changeIcon(Animator animator){
		dispatcher.Dispatch(ReelEvents.CHANGE_ICON, animator);
	}

	void OnMouseDown(){
		contextDispatcher.Dispatch(ButtonEvents.ON_REEL_TOUCH, reelNum);
	}

	void OnDestroy(){
		dispatcher.Dispatch(GameEvents.ON_DESTROY);
	}
}
