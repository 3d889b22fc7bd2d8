/*
 * View for one key of the number pad. A click sends NumEvent.NUMBER on the context dispatcher,
 * with the key's own GameObject name as the payload. When Unity destroys the object, it sends
 * GameEvents.ON_DESTROY on its own dispatcher so the paired mediator can unsubscribe. Listeners
 * tell the keys apart only by that name string.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using static GamesEvent;
using static newFunctionSettingEvent;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.context.api;

public class newFunctionNumberView : View
{
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher contextdispatcher { get; set; }   
    /// <summary>
    /// This is the unnamed injected dispatcher, on which the mediator listens for ON_DESTROY.
    /// </summary>
    [Inject]
    public IEventDispatcher dispatcher { get; set; }

    ~newFunctionNumberView()
    {
        Debug.Log("~newFunctionNumberView");
    }

    /// <summary>
    /// Unity calls this on destruction. The event is what triggers the mediator's OnRemove.
    /// </summary>
    void OnDestroy()
    {        
        dispatcher.Dispatch(GameEvents.ON_DESTROY);
    }

    /// <summary>
    /// Only the twelve listed object names dispatch, and any other name does nothing. Every case
    /// sends the same event and payload, so receivers must switch on the string. For example, the
    /// canvas mediator acts only on "UBtn_Confirm" and lets the digit keys and "UBtn_Clear" pass
    /// without effect. A renamed key stops dispatching unless its case label is changed too.
    /// </summary>
    public void isOnClick()
    {
        switch (name)
        {
            case "UBtn_Num0":
                contextdispatcher.Dispatch(NumEvent.NUMBER, name);
                break;
            case "UBtn_Num1":
                contextdispatcher.Dispatch(NumEvent.NUMBER, name);
                break;
            case "UBtn_Num2":
                contextdispatcher.Dispatch(NumEvent.NUMBER, name);
                break;
            case "UBtn_Num3":
                contextdispatcher.Dispatch(NumEvent.NUMBER, name);
                break;
            case "UBtn_Num4":
                contextdispatcher.Dispatch(NumEvent.NUMBER, name);
                break;
            case "UBtn_Num5":
                contextdispatcher.Dispatch(NumEvent.NUMBER, name);
                break;
            case "UBtn_Num6":
                contextdispatcher.Dispatch(NumEvent.NUMBER, name);
                break;
            case "UBtn_Num7":
                contextdispatcher.Dispatch(NumEvent.NUMBER, name);
                break;
            case "UBtn_Num8":
                contextdispatcher.Dispatch(NumEvent.NUMBER, name);
                break;
            case "UBtn_Num9":
                contextdispatcher.Dispatch(NumEvent.NUMBER, name);
                break;
            case "UBtn_Confirm":
                contextdispatcher.Dispatch(NumEvent.NUMBER, name);
                break;
            case "UBtn_Clear":
                contextdispatcher.Dispatch(NumEvent.NUMBER, name);
                
                break;
        }
    }

   
}
