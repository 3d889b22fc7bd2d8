/*
 * Each instance drives one numeric field of the server address, either one of four octets or the
 * port, chosen by its text object's name. Digit events append to a field only while the shared
 * state.selectedIP equals that field's number. Dot and input-selection events move that number,
 * CLEAR zeroes every field, and CONFIRM writes each field into ws_state and dispatches
 * SAVE_SETTING. All five instances share the selection through the injected
 * IAccountingSystemState, so it acts as one cursor across the fields. Listeners are added on
 * register and removed when the view reports ON_DESTROY.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;

public class AccountingIPTextMediator : EventMediator
{
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public strange.extensions.dispatcher.eventdispatcher.api.IEventDispatcher contextDispatcher { get; set; }

    [Inject]
    public AccountingIPTextView view { get; set; }

    [Inject]
    public IAccountingSystemState state { get; set; }

    [Inject]
    public IWebsocketState ws_state { get; set; }

    /// <summary>
    /// The Text on the view's object; the digit handlers do nothing while it is null.
    /// </summary>
    Text myText;
    bool selectedIP;
    /// <summary>
    /// This field's number: 1 to 4 for the octets and 5 for the port. Any other view name leaves it
    /// at 0, which never matches a selection.
    /// </summary>
    int IPitem;

    /// <summary>
    /// Adds or removes every listener at once, so OnRegister and OnRemove stay symmetric; the
    /// view-level ON_DESTROY entry leads back to OnRemove.
    /// </summary>
    void Listen(bool IsListen)
    {
        contextDispatcher.UpdateListener
     (
         IsListen,
         AccountingSystemEvent.itemEvent.IP_ITEM_SELECTED,
         OnSelectedIPItemEvent
     );

        contextDispatcher.UpdateListener
       (
            IsListen,
            AccountingSystemEvent.NumEvent.ZEOR,
            OnNumberZeroEvent
       );

        contextDispatcher.UpdateListener
       (
            IsListen,
            AccountingSystemEvent.NumEvent.ONE,
            OnNumberOneEvent
       );

        contextDispatcher.UpdateListener
       (
            IsListen,
            AccountingSystemEvent.NumEvent.TWO,
            OnNumberTwoEvent
       );

        contextDispatcher.UpdateListener
       (
            IsListen,
            AccountingSystemEvent.NumEvent.THREE,
            OnNumberThreeEvent
       );

        contextDispatcher.UpdateListener
       (
            IsListen,
            AccountingSystemEvent.NumEvent.FOUR,
            OnNumberFourEvent
       );

        contextDispatcher.UpdateListener
       (
            IsListen,
            AccountingSystemEvent.NumEvent.FIVE,
            OnNumberFiveEvent
       );

        contextDispatcher.UpdateListener
       (
            IsListen,
            AccountingSystemEvent.NumEvent.SIX,
            OnNumberSixEvent
       );

        contextDispatcher.UpdateListener
       (
            IsListen,
            AccountingSystemEvent.NumEvent.SEVEN,
            OnNumberSevenEvent
       );

        contextDispatcher.UpdateListener
       (
            IsListen,
            AccountingSystemEvent.NumEvent.EIGHT,
            OnNumberEightEvent
       );

        contextDispatcher.UpdateListener
        (
           IsListen,
           AccountingSystemEvent.NumEvent.NINE,
           OnNumberNineEvent
        );

        // DOT is bound to a handler with no parameter, so it ignores which key sent it.
        contextDispatcher.UpdateListener
       (
            IsListen,
            AccountingSystemEvent.NumEvent.DOT,
            OnNumberDotEvent
       );

        contextDispatcher.UpdateListener
      (
           IsListen,
           AccountingSystemEvent.ButtonEvent.CLEAR,
           OnClearIP
      );

        // CONFIRM reaches every registered text mediator, so each field is written and the save is
        // dispatched once per field.
        contextDispatcher.UpdateListener
        (
            IsListen,
            AccountingSystemEvent.ButtonEvent.CONFIRM,
            OnConfirmIP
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
	    Listen(true);
	    myText = view.transform.GetComponent<Text>();
        // Every instance resets the shared selection to the first octet when it registers.
        state.selectedIP = 1;	

        // The object's name fixes the field number and which stored value the field shows.
        switch (view.name)
        {
            case "UText_IP_1":
                IPitem = 1;
                myText.text = ws_state.ServerIP[0].ToString();
                break;
            case "UText_IP_2":
                IPitem = 2;
                myText.text = ws_state.ServerIP[1].ToString();
                break;
            case "UText_IP_3":
                IPitem = 3;
                myText.text = ws_state.ServerIP[2].ToString();
                break;
             case "UText_IP_4":
                IPitem = 4;
                myText.text = ws_state.ServerIP[3].ToString();
                break;
            case "UText_Port":
                IPitem = 5;
                // The port is stored as a short; reading it through ushort shows a stored -1 as
                // 65535 instead of a negative number.
                myText.text = ((ushort)ws_state.ServerPort).ToString();
                break;
                default:
                break;
        }
	}


    public override void OnRemove()
    {
        Listen(false);
    }

    /// <summary>
    /// Every field listens, so one CLEAR sets all five texts to 0 and moves the cursor back to the
    /// first octet.
    /// </summary>
    public void OnClearIP()
    {
        myText.text = "0";
        state.selectedIP = 1;
        
    }

    /// <summary>
    /// Maps the input's name to a field number; any other name leaves the selection unchanged. Each
    /// instance writes the same shared value.
    /// </summary>
    public void OnSelectedIPItemEvent(IEvent evt)
    {
        switch ((string)evt.data)
        {
            case "UInput_IP_1":
                state.selectedIP = 1;
                break;
            case "UInput_IP_2":
                state.selectedIP = 2;
                break;
            case "UInput_IP_3":
                state.selectedIP = 3;
                break;
            case "UInput_IP_4":
                state.selectedIP = 4;
                break;
            case "UInput_Port":
                state.selectedIP = 5;
                break;
            default:
                break;
        }
    }

    public void jumbo2NextIpItem(uint ip)
    {
    }

    /// <summary>
    /// Appends the digit to the text and keeps the result only if it fits: up to 255 for an octet,
    /// up to 65535 for the port. Parsing drops a leading zero, so text 0 plus 7 becomes 7, not 07.
    /// </summary>
    public void OnNumberZeroEvent(IEvent evt)
    {
        if (myText != null)
        {
            // Only the field whose number equals the shared selection takes the key; the other
            // instances ignore the same broadcast.
            if (IPitem == state.selectedIP)
            {
               
                string tmp = myText.text;
                // Appending an int to a string adds its decimal text, so 0 plus 0 gives 00, which
                // parses back to 0, and a cleared field stays at 0.
                tmp += 0;
                uint value = 0;
                if (System.UInt32.TryParse(tmp, out value))
                {
                    // Port values up to 65535 are written here. The next check writes any value up
                    // to 255 for every field, which caps octets at 255.
                    if (IPitem == 5 && value <= 65535)
                    {
                        myText.text = value.ToString();
                    }
                    if (value <= 255)
                    {
                        myText.text = value.ToString();
                    }
                    jumbo2NextIpItem(value);
                }
            }
        }
    }

    /// <summary>
    /// Same steps as the zero key: for example, text 25 plus 1 gives 251, which fits an octet and
    /// is shown.
    /// </summary>
    public void OnNumberOneEvent(IEvent evt)
    {
        if (myText != null)
        {
            if (IPitem == state.selectedIP)
            {
                
                string tmp = myText.text;
                tmp += 1;
                uint value = 0;
                if (System.UInt32.TryParse(tmp, out value))
                {
                    if (IPitem == 5 && value <= 65535)
                    {
                        myText.text = value.ToString();
                    }
                    if (value <= 255)
                    {
                        myText.text = value.ToString();
                    }
                    jumbo2NextIpItem(value);
                }
            }
        }
    }

    /// <summary>
    /// Text 25 plus 2 gives 252, still within an octet, so it is kept.
    /// </summary>
    public void OnNumberTwoEvent(IEvent evt)
    {
        if (myText != null)
        {
            if (IPitem == state.selectedIP)
            {

                string tmp = myText.text;
                tmp += 2;
                uint value = 0;
                if (System.UInt32.TryParse(tmp, out value))
                {
                    if (IPitem == 5 && value <= 65535)
                    {
                        myText.text = value.ToString();
                    }
                    if (value <= 255)
                    {
                        myText.text = value.ToString();
                    }
                    jumbo2NextIpItem(value);
                }
            }
        }
    }

    /// <summary>
    /// Text 25 plus 3 gives 253. Text 26 plus 3 would give 263, which is over 255, so an octet
    /// field keeps 26.
    /// </summary>
    public void OnNumberThreeEvent(IEvent evt)
    {
        if (myText != null)
        {
            if (IPitem == state.selectedIP)
            {
                string tmp = myText.text;
                tmp += 3;
                uint value = 0;
                if (System.UInt32.TryParse(tmp, out value))
                {
                    if (IPitem == 5 && value <= 65535)
                    {
                        myText.text = value.ToString();
                    }
                    if (value <= 255)
                    {
                        myText.text = value.ToString();
                    }
                    jumbo2NextIpItem(value);
                }
            }
        }
    }

    /// <summary>
    /// On the port, text 6553 plus 4 gives 65534, which is within the limit and is kept.
    /// </summary>
    public void OnNumberFourEvent(IEvent evt)
    {
        if (myText != null)
        {
            if (IPitem == state.selectedIP)
            {
                string tmp = myText.text;
                tmp += 4;
                uint value = 0;
                if (System.UInt32.TryParse(tmp, out value))
                {
                    if (IPitem == 5 && value <= 65535)
                    {
                        myText.text = value.ToString();
                    }
                    if (value <= 255)
                    {
                        myText.text = value.ToString();
                    }
                    jumbo2NextIpItem(value);
                }
            }
        }
    }

    /// <summary>
    /// On the port, text 6553 plus 5 gives 65535, the largest value accepted.
    /// </summary>
    public void OnNumberFiveEvent(IEvent evt)
    {
        if (myText != null)
        {
            if (IPitem == state.selectedIP)
            {
                string tmp = myText.text;
                tmp += 5;
                uint value = 0;
                if (System.UInt32.TryParse(tmp, out value))
                {
                    if (IPitem == 5 && value <= 65535)
                    {
                        myText.text = value.ToString();
                    }
                    if (value <= 255)
                    {
                        myText.text = value.ToString();
                    }
                    jumbo2NextIpItem(value);
                }
            }
        }
    }

    /// <summary>
    /// On the port, text 6553 plus 6 gives 65536, which is over the limit, so the text stays 6553.
    /// </summary>
    public void OnNumberSixEvent(IEvent evt)
    {
        if (myText != null)
        {
            if (IPitem == state.selectedIP)
            {
                string tmp = myText.text;
                tmp += 6;
                uint value = 0;
                if (System.UInt32.TryParse(tmp, out value))
                {
                    if (IPitem == 5 && value <= 65535)
                    {
                        myText.text = value.ToString();
                    }
                    if (value <= 255)
                    {
                        myText.text = value.ToString();
                    }
                    jumbo2NextIpItem(value);
                }
            }
        }
    }

    /// <summary>
    /// A field already at 255 would become 2557, too large for an octet, so further digits leave it
    /// unchanged until CLEAR.
    /// </summary>
    public void OnNumberSevenEvent(IEvent evt)
    {
        if (myText != null)
        {
            if (IPitem == state.selectedIP)
            {
                string tmp = myText.text;
                tmp += 7;
                uint value = 0;
                if (System.UInt32.TryParse(tmp, out value))
                {
                    if (IPitem == 5 && value <= 65535)
                    {
                        myText.text = value.ToString();
                    }
                    if (value <= 255)
                    {
                        myText.text = value.ToString();
                    }
                    jumbo2NextIpItem(value);
                }
            }
        }
    }

    /// <summary>
    /// Text 1 plus 8 gives 18 on any field, since both limits admit it.
    /// </summary>
    public void OnNumberEightEvent(IEvent evt)
    {
        if (myText != null)
        {
            if (IPitem == state.selectedIP)
            {
                string tmp = myText.text;
                tmp += 8;
                uint value = 0;
                if (System.UInt32.TryParse(tmp, out value))
                {
                    if (IPitem == 5 && value <= 65535)
                    {
                        myText.text = value.ToString();
                    }
                    if (value <= 255)
                    {
                        myText.text = value.ToString();
                    }
                    jumbo2NextIpItem(value);
                }
            }
        }
    }

    /// <summary>
    /// Text 99 plus 9 gives 999, which is rejected for an octet but kept for the port.
    /// </summary>
    public void OnNumberNineEvent(IEvent evt)
    {
        if (myText != null)
        {
            if (IPitem == state.selectedIP)
            {
                string tmp = myText.text;
                tmp += 9;
                uint value = 0;
                if (System.UInt32.TryParse(tmp, out value))
                {
                    if (IPitem == 5 && value <= 65535)
                    {
                        myText.text = value.ToString();
                    }
                    if (value <= 255)
                    {
                        myText.text = value.ToString();
                    }
                    jumbo2NextIpItem(value);
                }
            }
        }
    }


    /// <summary>
    /// Advances the shared cursor by one field, from 1 to 2 up to 4 to 5, when this instance's
    /// field is selected. On the port field the cursor stays at 5, but the flag is still set.
    /// </summary>
    public void OnNumberDotEvent()
    {
        // The key view clears haveChanged just before dispatching DOT. Once one mediator has
        // advanced the cursor and set the flag, later mediators in the same dispatch return here
        // instead of advancing again from the new selection.
        if (state.haveChanged) return;

        if (IPitem == state.selectedIP)
        { 
            if(state.selectedIP == 1)
            {
                state.selectedIP = 2;
            }
            else if (state.selectedIP == 2)
            {
                state.selectedIP = 3;
            }
            else if (state.selectedIP == 3)
            {
                state.selectedIP = 4;
            }
            else if (state.selectedIP == 4)
            {
                state.selectedIP = 5;
            }
            
            state.haveChanged = true;
        }

        
    }

    /// <summary>
    /// Parses this field's text into ws_state: an octet goes into ServerIP at index IPitem minus
    /// one, and the port goes through ushort into ServerPort.
    /// </summary>
    public void OnConfirmIP()
    {
        switch(IPitem)
        {
            case 1:
                ws_state.ServerIP[0] = System.Convert.ToInt32(myText.text);
                break;
            case 2:
                ws_state.ServerIP[1] = System.Convert.ToInt32(myText.text);
                break;
            case 3:
                ws_state.ServerIP[2] = System.Convert.ToInt32(myText.text);
                break;
            case 4:
                ws_state.ServerIP[3] = System.Convert.ToInt32(myText.text);
                break;
            case 5:
                // A port above 32767 is kept as a negative short (see IWebsocketState).
                ws_state.ServerPort = (short)System.Convert.ToUInt16(myText.text);
                break;
            default:
                break;
        }
        
        // Confirming always turns the link on before the save is dispatched.
        ws_state.isUsedWebSocket = true;
        contextDispatcher.Dispatch(AccountingSystemEvent.SaveEvent.SAVE_SETTING);

        string tmpIP;
        // Builds a.b.c.d:port from ws_state after this field's write; the port is read through
        // ushort, so a stored negative short shows as its unsigned value.
        tmpIP = ws_state.ServerIP[0].ToString() + "." + ws_state.ServerIP[1].ToString() + "." + ws_state.ServerIP[2].ToString() + "." + ws_state.ServerIP[3].ToString() + ":" + ((ushort)ws_state.ServerPort).ToString();
        // This is set after the save dispatch, so it replaces the status that the save's listeners
        // wrote into state.
        state.currenStateInfo = "目前設定為開啟系統連線，IP" + tmpIP + "，重開機後生效";
        
    }

}
