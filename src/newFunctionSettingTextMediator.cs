/*
 * Mediates one settings text field on the function-setting screen, matched by GameObject name. It
 * listens on the context dispatcher for number-pad keys and scene-button clicks, and on the view's
 * own dispatcher for its destroy event. Digit keys append to the field's Text and reformat it with
 * thousands separators. Confirm parses the text, clamps it against the other credit limits and
 * system bounds, and saves it through the platform service. Scene-button clicks refresh the
 * matching field from the platform service, except while a number is being typed.
 */
using System;
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine.UI;
using System.Globalization;
public class newFunctionSettingTextMediator : EventMediator
{
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher contextDispatcher{get;set;}
	[Inject]
	public IPlatFormService platForm{get;set;}
	[Inject]
	public newFunctionSettingTextView view{ get;set;}
	[Inject]
	public IFunctionState Funstate{ get;set;}
	[Inject]
	public IFunctionSetting funData{ get;set;}
	[Inject]
	public  IGameData GameData{ get;set; }
	[Inject]
	public IMenuPasswordSettingState state{get; set;}
	/// <summary>
	/// One method adds or removes all three subscriptions, so they always pair up; OnRegister
	/// subscribes, and OnRemove, also reached through the view's ON_DESTROY, unsubscribes.
	/// </summary>
	void Listen(bool IsListen)
	{
		contextDispatcher.UpdateListener(IsListen, FunctionSettingButtonEvent.ButtonEvents.CLICK_FUNCTION_SCENE, onViewIsClick);
		contextDispatcher.UpdateListener(IsListen, newFunctionSettingEvent.NumEvent.NUMBER, onNumberClick);
		view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
	}
	public override void OnRegister()
	{
		Listen(true);
	}
	public override void OnRemove()
	{
		Listen(false);
	}
	/// <summary>
	/// Only logs when the garbage collector finalizes the mediator.
	/// </summary>
	~newFunctionSettingTextMediator()
	{
		Debug.Log("~newFunctionSettingTextMediator");
	}
	/// <summary>
	/// Zero becomes OFF; any other value is shown as plain digits without separators.
	/// </summary>
	public string geStringViewFormat(int value)
	{
		if(value==0)
		{
			return "OFF";
		}
		else
		{
			return value.ToString();
		}
	}
	/// <summary>
	/// Same rule as the int overload, for ulong values.
	/// </summary>
	public string geStringViewFormat(ulong value)
	{
		if(value==0)
		{
			return "OFF";
		}
		else
		{
			return value.ToString();
		}
	}
	public void onNumberClick(IEvent evt)
	{
		// Only the three cent-limit fields react to the number pad, and of those only the one
		// whose name equals Funstate.SelectBtnName, so one key press edits just the selected
		// field.
		if(name=="MaxCentLimit" || name=="MaxDoubleUpCentLimit" || name=="MaxtHandPayCentLimit" )
		{
			string key = (string)evt.data;
			ulong tempNum = 0;
			if(this.name == Funstate.SelectBtnName)
			{
				// OFF is turned into 0 first so appended digits parse; OFF then 5 gives 05, which
				// parses to 5 and shows as 5.
				if(view.GetComponent<Text>().text=="OFF")
				{
					view.GetComponent<Text>().text="0";
				}
				switch(key)
				{
				case "UBtn_Num0":
					// The digit is appended to already formatted text, so 1,234 then 5 gives
					// 1,2345; AllowThousands accepts the misplaced comma, and the value 12345 is
					// redisplayed as 12,345.
					view.GetComponent<Text>().text+="0";
					String enteredText=view.GetComponent<Text>().text;
					// If the digits exceed the ulong range, TryParse fails and the raw appended
					// text stays unformatted with its color unchanged.
					if (ulong.TryParse(enteredText, NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out tempNum))
					{
						if(tempNum <= ulong.MaxValue)
						{
							view.GetComponent<Text>().text= tempNum.ToString("#,0", CultureInfo.InvariantCulture);
							// Yellow while digits are being entered; a parsed Confirm turns the
							// text white again.
							view.GetComponent<Text>().color= Color.yellow;
						}
					}	
					break;
				case "UBtn_Num1":
					view.GetComponent<Text>().text+="1";
					enteredText=view.GetComponent<Text>().text;
					if (ulong.TryParse(enteredText, NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out tempNum))
					{
						if(tempNum <= ulong.MaxValue)
						{
							view.GetComponent<Text>().text= tempNum.ToString("#,0", CultureInfo.InvariantCulture);
							view.GetComponent<Text>().color= Color.yellow;
						}
					}	
					break;
				case "UBtn_Num2":
					view.GetComponent<Text>().text+="2";
					enteredText=view.GetComponent<Text>().text;
					if (ulong.TryParse(enteredText, NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out tempNum))
					{
						if(tempNum <= ulong.MaxValue)
						{
							view.GetComponent<Text>().text= tempNum.ToString("#,0", CultureInfo.InvariantCulture);
							view.GetComponent<Text>().color= Color.yellow;
						}
					}	
					break;
				case "UBtn_Num3":
					view.GetComponent<Text>().text+="3";
					enteredText=view.GetComponent<Text>().text;
					if (ulong.TryParse(enteredText, NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out tempNum))
					{
						if(tempNum <= ulong.MaxValue)
						{
							view.GetComponent<Text>().text= tempNum.ToString("#,0", CultureInfo.InvariantCulture);
							view.GetComponent<Text>().color= Color.yellow;
						}
					}	
					break;
				case "UBtn_Num4":
					view.GetComponent<Text>().text+="4";
					enteredText=view.GetComponent<Text>().text;
					if (ulong.TryParse(enteredText, NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out tempNum))
					{
						if(tempNum <= ulong.MaxValue)
						{
							view.GetComponent<Text>().text= tempNum.ToString("#,0", CultureInfo.InvariantCulture);
							view.GetComponent<Text>().color= Color.yellow;
						}
					}	
					break;
				case "UBtn_Num5":
					view.GetComponent<Text>().text+="5";
					enteredText=view.GetComponent<Text>().text;
					if (ulong.TryParse(enteredText, NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out tempNum))
					{
						if(tempNum <= ulong.MaxValue)
						{
							view.GetComponent<Text>().text= tempNum.ToString("#,0", CultureInfo.InvariantCulture);
							view.GetComponent<Text>().color= Color.yellow;
						}
					}	
					break;
				case "UBtn_Num6":
					view.GetComponent<Text>().text+="6";
					enteredText=view.GetComponent<Text>().text;
					if (ulong.TryParse(enteredText, NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out tempNum))
					{
						if(tempNum <= ulong.MaxValue)
						{
							view.GetComponent<Text>().text= tempNum.ToString("#,0", CultureInfo.InvariantCulture);
							view.GetComponent<Text>().color= Color.yellow;
						}
					}	
					break;
				case "UBtn_Num7":
					view.GetComponent<Text>().text+="7";
					enteredText=view.GetComponent<Text>().text;
					if (ulong.TryParse(enteredText, NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out tempNum))
					{
						if(tempNum <= ulong.MaxValue)
						{
							view.GetComponent<Text>().text= tempNum.ToString("#,0", CultureInfo.InvariantCulture);
							view.GetComponent<Text>().color= Color.yellow;
						}
					}	
					break;
				case "UBtn_Num8":
					view.GetComponent<Text>().text+="8";
					enteredText=view.GetComponent<Text>().text;
					if (ulong.TryParse(enteredText, NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out tempNum))
					{
						if(tempNum <= ulong.MaxValue)
						{
							view.GetComponent<Text>().text= tempNum.ToString("#,0", CultureInfo.InvariantCulture);
							view.GetComponent<Text>().color= Color.yellow;
						}
					}	
					break;
				case "UBtn_Num9":
					view.GetComponent<Text>().text+="9";
					enteredText=view.GetComponent<Text>().text;
					if (ulong.TryParse(enteredText, NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out tempNum))
					{
						if(tempNum <= ulong.MaxValue)
						{
							view.GetComponent<Text>().text= tempNum.ToString("#,0", CultureInfo.InvariantCulture);
							view.GetComponent<Text>().color= Color.yellow;
						}
					}	
					break;
				// Confirm applies the typed value to the field named by this GameObject, and every
				// branch saves through saveFunctionSettingByFieldName under that field's name.
				case "UBtn_Confirm":
					enteredText=view.GetComponent<Text>().text;
					if (ulong.TryParse(enteredText, NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out tempNum)) {
						if (tempNum <= ulong.MaxValue) {
							if (name == "MaxCentLimit") {
								// Checks run in order and the first match wins: above the system
								// max clamps to it, below either other limit rises to the larger
								// of them, a positive value under the system min rises to it, and
								// zero means the system max. With double-up 500 and hand-pay 800,
								// entering 600 or even 0 stores 800, since the second check comes
								// first.
								if (tempNum > GameData.MAX_SYSTEM_CREDIT) {
									funData.MaxCentLimit = GameData.MAX_SYSTEM_CREDIT;
									view.GetComponent<Text> ().text = funData.MaxCentLimit.ToString ("#,0", CultureInfo.InvariantCulture);
									platForm.saveFunctionSettingByFieldName ("MaxCentLimit");
								} else if (tempNum < funData.MaxDoubleUpCentLimit || tempNum < funData.MaxtHandPayCentLimit) {
									funData.MaxCentLimit = Math.Max (funData.MaxDoubleUpCentLimit, funData.MaxtHandPayCentLimit);
									view.GetComponent<Text> ().text = funData.MaxCentLimit.ToString ("#,0", CultureInfo.InvariantCulture);
									platForm.saveFunctionSettingByFieldName ("MaxCentLimit");
								} else if (tempNum < GameData.MIN_SYSTEM_CREDIT && tempNum > 0) {
									funData.MaxCentLimit = GameData.MIN_SYSTEM_CREDIT;
									view.GetComponent<Text> ().text = funData.MaxCentLimit.ToString ("#,0", CultureInfo.InvariantCulture);
									platForm.saveFunctionSettingByFieldName ("MaxCentLimit");
								} else if (tempNum == 0) {
									funData.MaxCentLimit = GameData.MAX_SYSTEM_CREDIT;
									view.GetComponent<Text> ().text = funData.MaxCentLimit.ToString ("#,0", CultureInfo.InvariantCulture);
									platForm.saveFunctionSettingByFieldName ("MaxCentLimit");
								} else {
									// Accepted as typed; the text already shows it formatted, so
									// it is not rewritten.
									funData.MaxCentLimit = tempNum;
									platForm.saveFunctionSettingByFieldName ("MaxCentLimit");
								}
							} else if (name == "MaxDoubleUpCentLimit") {
								// Double-up is capped at the hand-pay limit, with no system
								// minimum; with hand-pay 800, entering 1,000 stores 800, and a
								// stored 0 shows OFF.
								if (tempNum <= funData.MaxtHandPayCentLimit) {
									funData.MaxDoubleUpCentLimit = tempNum;
									if (tempNum == 0) {
										view.GetComponent<Text> ().text = "OFF";
									}
									platForm.saveFunctionSettingByFieldName ("MaxDoubleUpCentLimit");
								} else {
									view.GetComponent<Text> ().text = funData.MaxtHandPayCentLimit.ToString ("#,0", CultureInfo.InvariantCulture);
									funData.MaxDoubleUpCentLimit = funData.MaxtHandPayCentLimit;
									if (funData.MaxDoubleUpCentLimit == 0) {
										view.GetComponent<Text> ().text = "OFF";
									}
									platForm.saveFunctionSettingByFieldName ("MaxDoubleUpCentLimit");
								}
								// Sent after either branch, so every confirmed double-up change is
								// announced to the context.
								contextDispatcher.Dispatch (SystemEvent.SystemEvents.CHANGE_GAME_MENU_SET);
							} else if (name == "MaxtHandPayCentLimit") {
								// Checked in order: zero falls back to MaxCentLimit, above it
								// clamps to it, a positive value under the system min rises to
								// that min, and below the double-up limit rises to it. With
								// MaxCentLimit 10,000, double-up 500 and a system min under 300,
								// entering 300 stores 500.
								if (tempNum == 0) {
									funData.MaxtHandPayCentLimit = funData.MaxCentLimit;
									view.GetComponent<Text> ().text = funData.MaxCentLimit.ToString ("#,0", CultureInfo.InvariantCulture);
									platForm.saveFunctionSettingByFieldName ("MaxtHandPayCentLimit");
								} else if (tempNum > funData.MaxCentLimit) {
									view.GetComponent<Text> ().text = funData.MaxCentLimit.ToString ("#,0", CultureInfo.InvariantCulture);
									funData.MaxtHandPayCentLimit = funData.MaxCentLimit;
									platForm.saveFunctionSettingByFieldName ("MaxtHandPayCentLimit");
								} else if (tempNum < GameData.MIN_SYSTEM_CREDIT && tempNum > 0) {
									funData.MaxtHandPayCentLimit = GameData.MIN_SYSTEM_CREDIT;
									view.GetComponent<Text> ().text = funData.MaxtHandPayCentLimit.ToString ("#,0", CultureInfo.InvariantCulture);
									platForm.saveFunctionSettingByFieldName ("MaxtHandPayCentLimit");
								} else if (tempNum < funData.MaxDoubleUpCentLimit) {
									view.GetComponent<Text> ().text = funData.MaxDoubleUpCentLimit.ToString ("#,0", CultureInfo.InvariantCulture);
									funData.MaxtHandPayCentLimit = funData.MaxDoubleUpCentLimit;
									platForm.saveFunctionSettingByFieldName ("MaxtHandPayCentLimit");
								} else {
									funData.MaxtHandPayCentLimit = tempNum;
									platForm.saveFunctionSettingByFieldName ("MaxtHandPayCentLimit");
								}
							}
							// Any confirm that parses ends white; a failed parse leaves the text
							// and color as they were.
							view.GetComponent<Text> ().color = Color.white;
						}
					}	
					break;
				case "UBtn_Clear":
					// Clear resets to 0 rather than OFF and stays yellow until Confirm.
					view.GetComponent<Text>().text="0";
					view.GetComponent<Text>().color= Color.yellow;
					break;
				}
			}
		}
	}
	public void onViewIsClick(IEvent evt)
	{
		// Skipped while Funstate.NumberInputing is set, so a scene click cannot overwrite a value
		// being typed.
		if(Funstate.NumberInputing)
		{
			return;
		}
		// evt.data names the clicked button, and only the mediator whose view has that name
		// updates its text.
		switch((string)evt.data)
		{
		case "GameRTP":
			// The RTP fields are refreshed only after a successful admin login; the other fields
			// are refreshed without it.
			if(view.name.Equals("GameRTP") && state.isAdminSuccessLogin)
			{
				view.GetComponent<Text> ().text = platForm.GetGameRTP (true);
			}
			break;
		case "DoubleUpRTP":
			if(view.name.Equals("DoubleUpRTP") && state.isAdminSuccessLogin)
			{
				view.GetComponent<Text> ().text = platForm.GefDoubleUpRTP (true);
			}
			break;		
		case "MaxBetMultipleLimit":
			if(view.name.Equals("MaxBetMultipleLimit"))
			{
				view.GetComponent<Text>().text=platForm.GetMaxBetMultipleLimit(true).ToString();
			}
			break;
		case "MinBetMultipleLimit":
			if(view.name.Equals("MinBetMultipleLimit"))
			{
				view.GetComponent<Text>().text=platForm.GetMinBetMultipleLimit(true);
			}
			break;
		case "DoubleUpTimesLimit":
			if(view.name.Equals("DoubleUpTimesLimit"))
			{
				// A zero limit shows OFF through geStringViewFormat, and the menu-set event is
				// dispatched after every refresh.
				view.GetComponent<Text>().text=geStringViewFormat(platForm.GetDoubleUpTimesLimit(true));
				contextDispatcher.Dispatch(SystemEvent.SystemEvents.CHANGE_GAME_MENU_SET);
			}
			break;
		case "Denomination":
			if(view.name.Equals("Denomination"))
			{
				view.GetComponent<Text>().text=platForm.GetDenomination(true).ToString();
			}
			break;
		}
	}
}
