/*
 * Handles a key-in while the game is idle. It reads the key-in value, adds it to cash and the
 * round's history, recomputes credit, saves an idle base-game recovery point and pulses the key-in
 * meter output. It then announces the credit change, records an ADD_CREDIT event and the CreditIn
 * meter, and sends a meter snapshot when the admin server is in use. It raises CASH_OVER once cash
 * reaches the configured cap. A zero value changes nothing.
 */
using System;
using System.Collections.Generic;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.api;
using strange.extensions.context.api;
using UnityEngine;
using System.Collections;

public class OpenCreditCommand : EventCommand
{
	private IEnumerator loop;
	private MonoBehaviour root;

	[Inject(ContextKeys.CONTEXT_VIEW)]
	public GameObject contextView { get; set;}

	[Inject]
	public IPlatFormService plat{ get; set; }

	[Inject]
	public IFunctionSetting functionSet{ get; set; }

	[Inject]
	public IGameState state{ get; set; }

	[Inject]
	public IGameData game{ get; set; }

	[Inject]
	public IBaseGameHistory baseHistory{get;set;}

	[Inject]
	public IRecoveryGameState recoveryState{ get; set; }

	[Inject]
	public IWebSocket websocket{ get; set; }

	[Inject]
	public IEEPROMData EEPromData{ get; set; }

	[Inject]
	public ICreditMeters CreditMetersData{ get; set; }

	[Inject]
	public ISystemObj systemobj{ get; set; }

	/// <summary>
	/// Key-in only applies in GAME_IDLE; the input value is added to cash, and credit is recomputed from
	/// cash and denom.
	/// </summary>
	public override void Execute ()
	{
		if (state.currentState == GamesEvent.GameStates.GAME_IDLE) {
			string strIn = plat.GetKeyInValue(false).ToString();
			// The key-in setting's OFF comes as 0 (the coin setting page shows 0 as "OFF").
			uint  addCredit = uint.Parse(strIn);
			if (!strIn.Equals("OFF") && addCredit != 0)
			{
				// addCredit accumulates, so several key-ins before one round add up in
				// baseHistory.
				baseHistory.addCredit+=addCredit;
				game.cash = Math.Round(game.cash + addCredit,4);
				// Credit uses the same rounding as for jackpots: cash 12.5 with denom 0.05 gives
				// 250 credits.
				game.credit = Convert.ToInt64(Math.Floor(Math.Round(game.cash / Math.Round(game.denom,3),4)));
				// The recovery state is set to base idle before SAVE_BASE_DATA, so the saved
				// record points to base-game idle.
				recoveryState.currentScene =(int)GamesEvent.GameScenes.BASE_GAME;
				recoveryState.currentState =(int)GamesEvent.GameStates.GAME_IDLE;
				dispatcher.Dispatch (GamesEvent.RecoveryEvents.SAVE_BASE_DATA);

				root = contextView.GetComponent<GameBootstrap>();
				// Pulses the key-in meter output on then off, 4 ms apart scaled by timeScale.
				root.StartCoroutine(delayMathod());
			

				dispatcher.Dispatch (GamesEvent.GameEvents.CHANGE_CREDIT);

				dispatcher.Dispatch (GamesEvent.GameEvents.CREDIT_ON_PLUS);
				ITotalEvent TE = injectionBinder.GetInstance<ITotalEvent>();
				TE.EventType = (int)SystemEvent.EventTypes.CREDIT;
				TE.EventForm = (int)SystemEvent.EventForms.GAME;
				TE.EventCode = (int)SystemEvent.GameEventCodes.ADD_CREDIT;
				TE.EventValue = Convert.ToInt32(addCredit);
				plat.saveEvent(TE);
				plat.WriteCreditMeterByFieldName(addCredit,"CreditIn");
				TE = null;
				// The snapshot carries the four credit meters plus the current key-in, key-out,
				// coin-in and coin-out values, read after CreditIn was written.
				if (systemobj.IsUseAdminServer)
				{
					websocket.SendData(new SendMetersData("Meters",EEPromData.MachineID.ToString(),CreditMetersData.CreditIn,CreditMetersData.CreditOut,CreditMetersData.CoinIn,CreditMetersData.CoinOut,(uint)plat.GetKeyInValue(false),(uint)plat.GetKeyOutValue(false),(uint)plat.GetCoinWay1Value(false),(uint)plat.GetCoinOutValuse(false)));
				}
				// This check comes last, so the key-in is already credited and metered when
				// CASH_OVER is raised; with >=, reaching the cap exactly counts.
				if (game.cash >= functionSet.MaxCentLimit)
				{
					dispatcher.Dispatch(GamesEvent.GameEvents.CASH_OVER);
				}


			}

		}
	}
	/// <summary>
	/// Runs on the GameBootstrap host, so the pulse finishes after Execute has returned, and the
	/// output ends at 0.
	/// </summary>
	private IEnumerator delayMathod()
	{

		yield return new WaitForSeconds(0.004f * Time.timeScale);
		plat.SetButtonOutputByID((byte)IOButtonEvent.OutputButtonEvents.AttendantKeyInMeter, 1);
		yield return new WaitForSeconds(0.004f * Time.timeScale);
		plat.SetButtonOutputByID((byte)IOButtonEvent.OutputButtonEvents.AttendantKeyInMeter, 0);


	}

}
