/*
 * Keeps one setting's value text up to date. Every instance subscribes to CLICK_FUNCTION_SCENE on
 * the context dispatcher, so each click reaches all of them. The click payload is the button's
 * name. Only the instance whose view carries the same name reads the value again with true and
 * writes it into its Text. GameRTP and DoubleUpRTP also require a successful admin login. The
 * view's ON_DESTROY calls OnRemove, which removes both listeners.
 */
using System;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;

using UnityEngine;
using UnityEngine.UI;

using Platform;

public class FunctionSettingTextMediator : EventMediator 
{
	#region strage数
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher contextDispatcher { get; set; }
	
	[Inject]
	public IPlatFormService platForm{ get;set; }
	
	[Inject]
	public FunctionSettingTextView view { get; set;}

	[Inject]
	public IMenuPasswordSettingState state{get;set;}	
	#endregion

	private string[] m_ItemName = new string[]{"GameRTP","DoubleUpRTP","MaxBetPerLine","MaxCredits","IsOpenLineSelection","SingleLineBet","SingleLineMinBet","IsOpenDoubleUpGame","IsDirectDoubleUp","MaxDoubleUpCredits","DemoSoundSwitch","CoinWay1","AttendantKeyIn"};


    #region setListener
	private void Listen(bool IsListen)
	{
        // The subscription is context-wide, so every text mediator receives each button's click
        // and filters by name below.
        contextDispatcher.UpdateListener(IsListen, FunctionSettingButtonEvent.ButtonEvents.CLICK_FUNCTION_SCENE, this.onViewIsClick);
        // The view raises ON_DESTROY on its own dispatcher from OnDestroy, which is how this
        // mediator learns to unsubscribe.
        view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
	}
	#endregion
	
	public override void OnRegister()
	{
		Listen(true);
	}
	public override void OnRemove()
	{
		Listen(false);
	}
	~FunctionSettingTextMediator()
	{
		Debug.Log("~FunctionSettingTextMediator");
	}

    //---------------------------------------------------
    //view的資料
	public string geStringViewFormat(int value)
	{
		// A value of 0 is shown as "OFF", the same format the canvas used when it built the list.
		if(value == 0)
		{
			return "OFF";
		}
		return value.ToString();
	}

	public string geStringViewFormat(ulong value)
	{
		if(value == 0)
		{
			return "OFF";
		}
		return value.ToString();
	}

    //-------------------------------------------------
    //轉換選單
	public void onViewIsClick(IEvent evt)
    {      

        // The payload is cast to string and must be a string. A null payload falls through to
        // default and changes nothing.
        switch ((string)evt.data)
        {
            case "GameRTP":
				// Both the name match and the admin login must hold. Otherwise the text keeps the
				// value shown when the canvas was built.
				if (this.view.name.Equals("GameRTP") && state.isAdminSuccessLogin)
                    this.view.GetComponent<Text>().text = platForm.GetGameRTP(true);
                    break;
            case "DoubleUpRTP":
				if (this.view.name.Equals("DoubleUpRTP") && state.isAdminSuccessLogin)
                    this.view.GetComponent<Text>().text = platForm.GefDoubleUpRTP(true);
                    break;
            // The cases from here on check only the name and have no login condition.
            case "MaxBetMultipleLimit":
				if (this.view.name.Equals("MaxBetMultipleLimit"))
                    this.view.GetComponent<Text>().text = platForm.GetMaxBetMultipleLimit(true).ToString();
                break;
            case "MinBetMultipleLimit":
				if (this.view.name.Equals("MinBetMultipleLimit"))
                    this.view.GetComponent<Text>().text = platForm.GetMinBetMultipleLimit(true);
                break;
            case "MaxCentLimit":
				if (this.view.name.Equals("MaxCentLimit"))
                    this.view.GetComponent<Text>().text = this.geStringViewFormat(platForm.GetMaxCentLimit(true));
                break;
            case "MaxDoubleUpCentLimit":
				if (this.view.name.Equals("MaxDoubleUpCentLimit"))
                    this.view.GetComponent<Text>().text = geStringViewFormat(platForm.GetMaxDoubleUpCentLimit(true));
                break;
            case "DoubleUpTimesLimit":
				if (this.view.name.Equals("DoubleUpTimesLimit"))
                    this.view.GetComponent<Text>().text = geStringViewFormat(platForm.GetDoubleUpTimesLimit(true));
                break;
            case "Denomination":
				if (this.view.name.Equals("Denomination"))
                    this.view.GetComponent<Text>().text = platForm.GetDenomination(true).ToString();
                break;
            // Names that match no case are ignored.
            default:
                break;

        }
    }
}
