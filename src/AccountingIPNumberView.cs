/*
 * Keypad key that turns its GameObject name into a digit or dot event on the context dispatcher,
 * passing the name as data. The IP text mediators append the digit to the selected field, and the
 * dot moves the selection to the next field. The key's own dispatcher sends ON_DESTROY when the
 * object is destroyed.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class AccountingIPNumberView : View 
{
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public strange.extensions.dispatcher.eventdispatcher.api.IEventDispatcher contextdispatcher { get; set; }

    [Inject]
    public IEventDispatcher dispatcher { get; set; }

    [Inject]
    public IAccountingSystemState state { get; set; }

    void OnDestroy()
    {
        dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
    }


	public void isOnClick()
	{
        // Names other than UBtn_Num0 to UBtn_Num9 and UBtn_NumDot fall to default and send
        // nothing.
        switch (this.name)
        {
            case "UBtn_Num0":
                contextdispatcher.Dispatch(AccountingSystemEvent.NumEvent.ZEOR, this.name);
                break;
            case "UBtn_Num1":
                contextdispatcher.Dispatch(AccountingSystemEvent.NumEvent.ONE, this.name);
                break;
            case "UBtn_Num2":
                contextdispatcher.Dispatch(AccountingSystemEvent.NumEvent.TWO, this.name);
                break;
            case "UBtn_Num3":
                contextdispatcher.Dispatch(AccountingSystemEvent.NumEvent.THREE, this.name);
                break;
            case "UBtn_Num4":
                contextdispatcher.Dispatch(AccountingSystemEvent.NumEvent.FOUR, this.name);
                break;
            case "UBtn_Num5":
                contextdispatcher.Dispatch(AccountingSystemEvent.NumEvent.FIVE, this.name);
                break; 
            case "UBtn_Num6":
                contextdispatcher.Dispatch(AccountingSystemEvent.NumEvent.SIX, this.name);
                break;
            case "UBtn_Num7":
                contextdispatcher.Dispatch(AccountingSystemEvent.NumEvent.SEVEN, this.name);
                break;
            case "UBtn_Num8":
                contextdispatcher.Dispatch(AccountingSystemEvent.NumEvent.EIGHT, this.name);
                break;
            case "UBtn_Num9":
                contextdispatcher.Dispatch(AccountingSystemEvent.NumEvent.NINE, this.name);
                break;
            case "UBtn_NumDot":
                // Clearing haveChanged lets only the first text mediator whose field is selected
                // advance the selection during this dispatch. Setting it again afterwards makes
                // any later DOT handling return early until the next dot press.
                state.haveChanged = false;
                contextdispatcher.Dispatch(AccountingSystemEvent.NumEvent.DOT, this.name);
                state.haveChanged = true;
                break;
            default:
                break;

        }
	}
}
