/*
 * Runs a hold-to-confirm RAM clear on the initialise-machine canvas. AutoPlay and StopFifthReel
 * button events each set a held flag. When both are down and no countdown is running, whichever
 * handler sees this starts a coroutine on the context view's GameBootstrap component. The
 * coroutine ticks once a second on the UIText_KeepTime label; after five ticks with both buttons
 * still held, it dispatches EraseStorage and sets RAMClearDone, after which both handlers ignore
 * input. InitState.waitThreadOutState stays true for the length of the countdown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

public class InitMachineCanvasMediator : EventMediator {

	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher contextDispatcher{ get; set; }

	[Inject]
	public InitMachineCanvasView view {get;set;}

	[Inject]
	public IInitMachineState InitState {get; set;}
	private bool KeyAuto;
	private bool KeyStop;
	private Text KeepTimeText;
	/// <summary>
	/// Set before StartCoroutine and cleared only when the coroutine ends, so further presses
	/// during a countdown start nothing.
	/// </summary>
	private bool bWorking;
	/// <summary>
	/// Seconds still to hold; it is put back to 5 after each run, whether the run succeeded or
	/// failed.
	/// </summary>
	private int KeepTime = 5;

	private void Listen(bool IsListen)
	{
		contextDispatcher.UpdateListener (IsListen, IOButtonEvent.InputButtonEvents.AutoPlay, onKeyAutoPlay);
		contextDispatcher.UpdateListener (IsListen, IOButtonEvent.InputButtonEvents.StopFifthReel, onKeyStop5);
		// ON_DESTROY comes from the view's own dispatcher, and answering it with OnRemove
		// unsubscribes all three listeners.
		view.dispatcher.UpdateListener (IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
	}

	public override void OnRegister ()
	{
		UnityEngine.Debug.Log ("InitMachineCanvasMediator OnRegister()");
		Listen (true);
		KeyAuto = false;
		KeyStop = false;
		KeepTimeText = view.transform.FindChild ("UIText_KeepTime").GetComponent<Text> ();
	}

	public override void OnRemove(){
		Listen (false);
	}

	public void onKeyAutoPlay(IEvent evt){
		if (InitState.RAMClearDone == true) {
			return;
		}
		// The event payload is a ButtonStatus. Any status other than PRESSED counts as a release.
		if ((IOButtonEvent.ButtonStatus)evt.data == IOButtonEvent.ButtonStatus.PRESSED) {
			KeyAuto = true;
			if ((KeyAuto == true) && (KeyStop == true) && (bWorking == false)) {
				bWorking = true;
				MonoBehaviour mono = contextView.GetComponent<GameBootstrap> ();
				mono.StartCoroutine (delayMathod ());
			}
		} else {
			KeyAuto = false;
		}
	}

	public void onKeyStop5(IEvent evt){
		if (InitState.RAMClearDone == true) {
			return;
		}
		if ((IOButtonEvent.ButtonStatus)evt.data == IOButtonEvent.ButtonStatus.PRESSED) {
			KeyStop = true;
			if ((KeyAuto == true) && (KeyStop == true) && (bWorking == false)) {
				bWorking = true;
				MonoBehaviour mono = contextView.GetComponent<GameBootstrap> ();
				mono.StartCoroutine (delayMathod ());
			}
		} else {
			KeyStop = false;
		}
	}

	IEnumerator delayMathod ()
	{
		InitState.waitThreadOutState = true;
		KeepTimeText.enabled = true;
		KeepTimeText.text = "5";
		while (KeepTime > 0) {
			yield return new WaitForSeconds (1);
			// The flags are sampled once per tick, so a release and re-press within one second
			// goes unnoticed.
			if ((KeyAuto == true) && (KeyStop == true)) {
				KeepTime--;
				KeepTimeText.text = KeepTime.ToString ();
				if (KeepTime == 0) {
					//RAM clear
					contextDispatcher.Dispatch(PaltformEvent.InputEvents.EraseStorage);

					KeepTimeText.text = "完成設定，請重新開機已完成設定";
					InitState.RAMClearDone = true;
				}
			} else {
				KeepTimeText.text = "設定失敗，請再次設定";
				UnityEngine.Debug.Log ("No Keep 5 Sec , Key Release");
				break;
			}
		}
		// Reached both after the fifth tick and after the failure break, so every attempt leaves
		// the state ready for the next one.
		KeepTime = 5;
		bWorking = false;
		UnityEngine.Debug.Log ("Init all paramter and out of delayMathod()");
		InitState.waitThreadOutState = false;
	}
}
