/*
 * Each denomination button has its own instance, and every instance listens to the same context
 * click event carrying the clicked name. Only the instance whose GameObject name matches reacts.
 * It finds that name's index in denomNames, flips the flag at that index in the shared
 * DenomSelection, and calls ChangeColor with the new value. The view's destroy event removes the
 * listeners.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

/// <summary>
/// 幣別選項按下時切換該幣別是否選取
/// </summary>
public partial class newFunctionDenomMediator : EventMediator
{
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher contextDispatcher { get; set; }

    [Inject]
    public newFunctionDenomView view { get; set; }

    [Inject]
    public IFunctionSetting funSetting { get; set; }

    [Inject]
    public IFunctionState funState { get; set; }

    #region Private variable
    private Text myText;
    private string myName;

    /// <summary>
    /// Position maps a name to its DenomSelection index. For example, UBtn_Denom_1 is index 6, so
    /// this order must match the selection array.
    /// </summary>
    private static readonly string[] denomNames = {
        "UBtn_Denom_0.01",
        "UBtn_Denom_0.025",
        "UBtn_Denom_0.05",
        "UBtn_Denom_0.1",
        "UBtn_Denom_0.25",
        "UBtn_Denom_0.5",
        "UBtn_Denom_1",
        "UBtn_Denom_2.5",
        "UBtn_Denom_5"
    };
    #endregion

    void Listen(bool IsListen)
    {
        contextDispatcher.UpdateListener(IsListen, newFunctionSettingEvent.DenomSelectionEvent.CLICK, onViewIsClick);
        view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
    }

    public override void OnRegister()
    {
        myText = GetComponent<Text>();
        myName = this.name;
        Listen(true);
    }

    public override void OnRemove()
    {
        Listen(false);
    }

    public void onViewIsClick(IEvent evt)
    {
        string clicked = (string)evt.data;
        // Every instance receives every click, so this check keeps one click from toggling all
        // buttons.
        if (clicked != this.name) return;

        int index = System.Array.IndexOf(denomNames, clicked);
        // A name missing from the table is ignored rather than used as index -1.
        if (index < 0) return;

        funState.DenomSelection[index] = !funState.DenomSelection[index];
        ChangeColor(funState.DenomSelection[index]);
    }
}
