/*
 * Shows the accounting meters and runs a hold-to-confirm shift change. At registration it fills
 * two sets of Text labels, found by child name under the view: totals from ICreditMeters and
 * IMeters, and per-shift values from the shift meter objects. Holding AutoPlay and StopFifthReel
 * together starts a three-second countdown coroutine on GameBootstrap. If both buttons stay held,
 * the coroutine dispatches InitShitMeters and redraws both sets; otherwise it shows a failure
 * message. MeterState.waitThreadOutState is true while the countdown runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

public class MetersCanvasMediator : EventMediator {
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher contextDispatcher{ get; set; }

	[Inject]
	public MetersCanvasView view {get;set;}

	[Inject]
	public IPlatFormService platForm {get;set;}

	//RAM
	[Inject]
	public ICreditMeters creditMetersData {get; set;}
	[Inject]
	public shiftICreditMeters shiftCreditMetersData {get; set;}
	[Inject]
	public IMeters Meters {get; set;}
	[Inject]
	public shiftIMeters shiftMeters {get; set;}
	[Inject]
	public IMeterState MeterState {get; set;}


	private bool KeyAuto;
	private bool KeyStop;
	private Text KeepTimeText;
	/// <summary>
	/// Set before StartCoroutine and cleared at the end of the coroutine, so only one countdown
	/// runs at a time.
	/// </summary>
	private bool bWorking;
	/// <summary>
	/// Seconds still to hold; it is put back to 3 after every attempt.
	/// </summary>
	private int KeepTime = 3;

	private void Listen(bool IsListen)
	{
		contextDispatcher.UpdateListener (IsListen, IOButtonEvent.InputButtonEvents.AutoPlay, onKeyAutoPlay);
		contextDispatcher.UpdateListener (IsListen, IOButtonEvent.InputButtonEvents.StopFifthReel, onKeyStop5);
		// The view raises ON_DESTROY from its own dispatcher when destroyed, and OnRemove then
		// drops all three subscriptions.
		view.dispatcher.UpdateListener (IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
	}

	public override void OnRemove(){
		Listen (false);
	}

	~MetersCanvasMediator(){
		Debug.Log("~MetersCanvasMediator");
	}

	/// <summary>
	/// Treats the meter as hundredths; for example, 12345 gives "123.45" and 500 gives "5".
	/// </summary>
	public string show(ulong data){
		return ((double)data/100).ToString();
	}
	public override void OnRegister ()
	{
		//EventListener & Dispatcher
		Listen (true);
		KeyAuto = false;
		KeyStop = false;
		KeepTimeText = view.transform.FindChild ("UIText_KeepTime").GetComponent<Text> ();

		ShowTotalMeters ();
		ShowShiftMeters ();
	}
	/// <summary>
	/// Credit and coin counts are printed raw, but bet, win and double-up credits go through show,
	/// so those are divided by 100.
	/// </summary>
	public void ShowShiftMeters(){
		//this
		view.transform.FindChild ("thisCreditInValue").GetComponent<Text> ().text = shiftCreditMetersData.CreditIn.ToString ();
		view.transform.FindChild ("thisCreditOutValue").GetComponent<Text> ().text = shiftCreditMetersData.CreditOut.ToString ();
		view.transform.FindChild ("thisCoinInValue").GetComponent<Text> ().text = shiftCreditMetersData.CoinIn.ToString ();
		view.transform.FindChild ("thisCoinOutValue").GetComponent<Text> ().text = shiftCreditMetersData.CoinOut.ToString ();

		view.transform.FindChild ("thisBetCreditValue").GetComponent<Text> ().text = show(shiftMeters.BetCredit);
		view.transform.FindChild ("thisWinCreditValue").GetComponent<Text> ().text = show(shiftMeters.WinCredit);
		{
			// Return to player is win divided by bet, shown as 0% when nothing has been bet; for
			// example, win 9000 over bet 10000 prints "90%".
			double tempReturn = shiftMeters.BetCredit == 0 ? 0 : (double)shiftMeters.WinCredit / (double)shiftMeters.BetCredit;
			view.transform.FindChild ("thisReturnToPlayerValue").GetComponent<Text> ().text = tempReturn.ToString ("0.##%");
		}
		view.transform.FindChild ("thisBetTimesValue").GetComponent<Text> ().text = shiftMeters.BetTimes.ToString ();
		view.transform.FindChild ("thisWinTimesValue").GetComponent<Text> ().text = shiftMeters.WinTimes.ToString ();
		{
			// Same zero guard for hit frequency; for example, 3 wins in 8 bets prints "37.5%".
			double tempHitFreqency = shiftMeters.BetTimes == 0 ? 0 : (double)shiftMeters.WinTimes / (double)shiftMeters.BetTimes;
			view.transform.FindChild ("thisHitFreqencyValue").GetComponent<Text> ().text = tempHitFreqency.ToString ("0.##%");
		}
		view.transform.FindChild ("thisDoubleUpCreditValue").GetComponent<Text> ().text = show(shiftMeters.GamebleBetCredit);
		view.transform.FindChild ("thisDoubleUpWinCreditValue").GetComponent<Text> ().text = show(shiftMeters.GamebleWinCredit);
	}
	/// <summary>
	/// Same layout as ShowShiftMeters, but it reads the running totals into the labels without the
	/// "this" prefix.
	/// </summary>
	public void ShowTotalMeters(){
		//Total
		view.transform.FindChild ("CreditInValue").GetComponent<Text> ().text = creditMetersData.CreditIn.ToString ();
		view.transform.FindChild ("CreditOutValue").GetComponent<Text> ().text = creditMetersData.CreditOut.ToString ();
		view.transform.FindChild ("CoinInValue").GetComponent<Text> ().text = creditMetersData.CoinIn.ToString ();
		view.transform.FindChild ("CoinOutValue").GetComponent<Text> ().text = creditMetersData.CoinOut.ToString ();

		view.transform.FindChild ("BetCreditValue").GetComponent<Text> ().text = show(Meters.BetCredit);
		view.transform.FindChild ("WinCreditValue").GetComponent<Text> ().text = show(Meters.WinCredit);
		{
			double tempReturn = Meters.BetCredit == 0 ? 0 : (double)Meters.WinCredit / (double)Meters.BetCredit;
			view.transform.FindChild ("ReturnToPlayerValue").GetComponent<Text> ().text = tempReturn.ToString ("0.##%");
		}
		view.transform.FindChild ("BetTimesValue").GetComponent<Text> ().text = Meters.BetTimes.ToString ();
		view.transform.FindChild ("WinTimesValue").GetComponent<Text> ().text = Meters.WinTimes.ToString ();
		{
			double tempHitFreqency = Meters.BetTimes == 0 ? 0 : (double)Meters.WinTimes / (double)Meters.BetTimes;
			view.transform.FindChild ("HitFreqencyValue").GetComponent<Text> ().text = tempHitFreqency.ToString ("0.##%");
		}
		view.transform.FindChild ("DoubleUpCreditValue").GetComponent<Text> ().text = show(Meters.GamebleBetCredit);
		view.transform.FindChild ("DoubleUpWinCreditValue").GetComponent<Text> ().text = show(Meters.GamebleWinCredit);



	}
	/// <summary>
	/// Unlike the initialise screen, no done flag blocks input here, so a shift change can be
	/// repeated after a success.
	/// </summary>
	public void onKeyAutoPlay(IEvent evt){
		// The payload is a ButtonStatus. Any status other than PRESSED counts as a release.
		if ((IOButtonEvent.ButtonStatus)evt.data == IOButtonEvent.ButtonStatus.PRESSED) {
			KeyAuto = true;
			// Either handler may see the second press; the one that finds both flags set with no
			// countdown running starts the coroutine.
			if ((KeyAuto == true) && (KeyStop == true) && (bWorking == false)) {
				bWorking = true;
				// The coroutine is started on the context view's GameBootstrap component rather
				// than on this mediator.
				MonoBehaviour mono = contextView.GetComponent<GameBootstrap> ();
				mono.StartCoroutine (delayMathod ());
			}
		} else {
			KeyAuto = false;
		}
	}

	public void onKeyStop5(IEvent evt){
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

	/// <summary>
	/// Trace with both buttons held: the label shows 3, then 2, 1 and 0 on the following seconds,
	/// and at 0 the event is dispatched. A release seen at any check prints the failure text and
	/// leaves the loop.
	/// </summary>
	IEnumerator delayMathod ()
	{
		MeterState.waitThreadOutState = true;
		KeepTimeText.enabled = true;
		KeepTimeText.text = "3";
		while (KeepTime > 0) {
			yield return new WaitForSeconds (1);
			// The flags are sampled once per second, so a release and re-press between two checks
			// is not noticed.
			if ((KeyAuto == true) && (KeyStop == true)) {
				KeepTime--;
				KeepTimeText.text = KeepTime.ToString ();
				if (KeepTime == 0) {
					contextDispatcher.Dispatch(PaltformEvent.InputEvents.InitShitMeters);
					KeepTimeText.text = "完成交班";
					// Both sets are redrawn right after the dispatch, so the screen shows the
					// meters as they stand after the shift-change event.
					ShowShiftMeters ();
					ShowTotalMeters ();
				}
			} else {
				KeepTimeText.text = "交班失敗，請再次交班";
				break;
			}
		}
		// Runs after both success and failure, so every attempt starts again from three seconds.
		KeepTime = 3;
		bWorking = false;
		MeterState.waitThreadOutState = false;
	}
}
