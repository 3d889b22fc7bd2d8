/*
 * Keeps the settings screen in step with ws_state. The status line shows the saved address or that
 * the link is off, the ON/OFF label matches the flag, and the keypad and address controls are
 * shown only while the link is on. The screen redraws on every SAVE_SETTING, blanks the status
 * line on CLEAR, and stops listening when the canvas view reports ON_DESTROY.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using static GamesEvent;

public class AccountingSystemSetingCanvasMediator : EventMediator
{
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public strange.extensions.dispatcher.eventdispatcher.api.IEventDispatcher contextDispatcher { get; set; }

    [Inject]
    public AccountingSystemSetingCanvasView view { get; set; }

    [Inject]
    public IWebsocketState ws_state { get; set; }

    [Inject]
    public IAccountingSystemState state { get; set; }

    void Listen(bool IsListen)
    {
        contextDispatcher.UpdateListener
        (
            IsListen,
            AccountingSystemEvent.SaveEvent.SAVE_SETTING,
            OnUsedSystemBtnClick
        );

        contextDispatcher.UpdateListener
        (
            IsListen,
            AccountingSystemEvent.ButtonEvent.CLEAR,
            OnClearBtnClick
        );

        view.dispatcher.UpdateListener
        (
             IsListen,
             GamesEvent.GameEvents.ON_DESTROY,
             OnRemove
        );
    }



	public override void OnRegister()
	{
        UpdateCurrentStateInfo();
	    Listen(true);
	    ReActiveItems();

        // The keypad follows the link setting, as ReActiveItems left it.
        UpdateGameObj(ws_state.isUsedWebSocket);
	}

    public override void OnRemove()
    {
        Listen(false);

        // Removal leaves every toggled child active, whatever the link setting was.
        UpdateGameObj(true);
    }

    public void onIPOneInputSelected(IEvent evt)
	{
	}

    /// <summary>
    /// Writes the message into shared state first, then copies it to UIText_UserInfo, so state and
    /// the on-screen text agree.
    /// </summary>
    public void UpdateCurrentStateInfo()
    {
        if (ws_state.isUsedWebSocket)
        {
            string tmpIP;

            tmpIP = ws_state.ServerIP[0].ToString() + "." + ws_state.ServerIP[1].ToString() + "." + ws_state.ServerIP[2].ToString() + "." + ws_state.ServerIP[3].ToString() + ":" + ((ushort)ws_state.ServerPort).ToString();

            state.currenStateInfo = "目前設定為開啟系統連線，網路位址：" + tmpIP + "若有更改設定，重新啟動後生效";

        }
        else
        {
            state.currenStateInfo = "目前設定為關閉系統連線若有更改設定，重新啟動後生效";
        }

        view.transform.FindChild("UIText_UserInfo").GetComponent<Text>().text = state.currenStateInfo;
    }


    /// <summary>
    /// Shows or hides all seventeen named address and keypad children together, looking each one up
    /// by name under the canvas.
    /// </summary>
    public void UpdateGameObj(bool isActive)
    {
        view.transform.FindChild("UBtn_ServerAddress").gameObject.SetActive(isActive);
        view.transform.FindChild("UBtn_Num0").gameObject.SetActive(isActive);
        view.transform.FindChild("UBtn_Num1").gameObject.SetActive(isActive);
        view.transform.FindChild("UBtn_Num2").gameObject.SetActive(isActive);
        view.transform.FindChild("UBtn_Num3").gameObject.SetActive(isActive);
        view.transform.FindChild("UBtn_Num4").gameObject.SetActive(isActive);
        view.transform.FindChild("UBtn_Num5").gameObject.SetActive(isActive);
        view.transform.FindChild("UBtn_Num6").gameObject.SetActive(isActive);
        view.transform.FindChild("UBtn_Num7").gameObject.SetActive(isActive);
        view.transform.FindChild("UBtn_Num8").gameObject.SetActive(isActive);
        view.transform.FindChild("UBtn_Num9").gameObject.SetActive(isActive);
        view.transform.FindChild("UBtn_NumDot").gameObject.SetActive(isActive);
        view.transform.FindChild("IPDot1").gameObject.SetActive(isActive);
        view.transform.FindChild("IPDot2").gameObject.SetActive(isActive);
        view.transform.FindChild("IPDot3").gameObject.SetActive(isActive);
        view.transform.FindChild("PortDot").gameObject.SetActive(isActive);
        view.transform.FindChild("UBtn_ConnectState").gameObject.SetActive(isActive);
    }

    /// <summary>
    /// Sets the ON/OFF label from isUsedWebSocket and shows the keypad only for ON; the use-system
    /// mediator reads this label back to decide which way to flip.
    /// </summary>
    public void ReActiveItems()
    {
        UpdateCurrentStateInfo();

        if (!ws_state.isUsedWebSocket)
        {
            view.transform.FindChild("UBtn_IsUseServer").FindChild("UText_IsUseServer").GetComponent<Text>().text = "OFF";
            UpdateGameObj(false);
        }
        else
        {
            view.transform.FindChild("UBtn_IsUseServer").FindChild("UText_IsUseServer").GetComponent<Text>().text = "ON";
            UpdateGameObj(true);
        }
        
      
       
        
        
    }


    /// <summary>
    /// Runs on the SAVE_SETTING that the use-system and confirm mediators dispatch after changing
    /// ws_state, so the label, keypad and status are redrawn from the new settings.
    /// </summary>
    public void OnUsedSystemBtnClick()
    {
        ReActiveItems();
    }

    /// <summary>
    /// Only the status line is blanked here; the text mediators reset the fields on the same CLEAR.
    /// </summary>
    public void OnClearBtnClick()
    {
        view.transform.FindChild("UIText_UserInfo").GetComponent<Text>().text = string.Empty;
    }
   
    /// <summary>
    /// Hides a button by disabling it and making the first renderer and text found on it or its
    /// children fully transparent; showing restores alpha 1 and black text.
    /// </summary>
    public static void Show(Button but, bool isShow)
    {
        if (!isShow)
        {
            but.enabled = false;
            but.GetComponentInChildren<CanvasRenderer>().SetAlpha(0.0f);
            but.GetComponentInChildren<Text>().color = Color.clear;
        }
        else
        {
            but.enabled = true;
            but.GetComponentInChildren<CanvasRenderer>().SetAlpha(1.0f);
            but.GetComponentInChildren<Text>().color = Color.black;
        }
    }
}
