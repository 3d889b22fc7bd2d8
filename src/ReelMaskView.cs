using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

///<summary>
///class of reelMask a view,view Resourcse of reel
///</summary>
public class ReelMaskView:View {

	[Inject]
	public IEventDispatcher dispatcher{ get; set;}//params of dispatcher 
	///<summary>
	///the method of onDestroy
	///</summary>
	private void OnDestroy(){
		// Lets the mask mediator drop its listeners and mask references.
		dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
	}
}
