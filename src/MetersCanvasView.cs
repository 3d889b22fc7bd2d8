/*
 * Canvas view that raises ON_DESTROY on its own dispatcher when destroyed, so MetersCanvasMediator
 * can unsubscribe; its finalizer only logs.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
public class MetersCanvasView : View  {
	[Inject]
	public IEventDispatcher dispatcher{ get; set; }

	~MetersCanvasView(){
		Debug.Log ("~MetersCanvasView");
	}

	void OnDestroy(){
		dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
		UnityEngine.Debug.Log("MetersCanvasView OnDestory");
	}
}
