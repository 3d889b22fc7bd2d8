using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;


///<summary>
///class of reel expect  a view ,view Resources of reel
///</summary>
public class ReelExpectView:View {

	[Inject]
	public IEventDispatcher dispatcher{ get; set;}//params of dispatcher
	///<summary>
	///the method of onDestroy
	///</summary>
	private void OnDestroy(){
		// Tells the mediator to unregister its listeners before the object goes away.
		dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
	}
}
