/*
 * View whose OnDestroy raises ON_DESTROY on the view-local dispatcher that MetersTextMediator
 * subscribes to. It is injected with two dispatchers: the context-wide one under
 * CONTEXT_DISPATCHER and a local one.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

public class MetersTextView : View  {
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher contextdispatcher {get;set;}
	[Inject]
	public IEventDispatcher dispatcher{ get; set; }
	public void isOnClick ()
	{

	}
	void OnDestroy(){
		UnityEngine.Debug.Log("MetersTextView OnDestory");
		dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
	}

	~MetersTextView(){
		Debug.Log ("~MetersTextView");
	}
}
