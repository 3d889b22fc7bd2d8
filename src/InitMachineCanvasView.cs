/*
 * View that, when destroyed, raises ON_DESTROY on its local dispatcher so
 * InitMachineCanvasMediator drops its listeners.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;


public class InitMachineCanvasView : View {
	[Inject]
	public IEventDispatcher dispatcher{ get; set; }

	void OnDestroy(){
		UnityEngine.Debug.Log("CoinSettingTextView OnDestory");
		dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
	}
}
