/*
 * Pays out credit in whole multiples of the key-out value. This happens when key-out is a positive
 * number, cash covers it, and no payout is already pushing. The multiple is written to the output
 * meter, taken from cash, added to wash history, and logged as a credit event. The new state is
 * then saved for recovery and reported to the admin server when one is used. Finally the cash-over
 * and hand-pay states that no longer apply are closed.
 */
using System;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using UnityEngine;
using strange.extensions.dispatcher.eventdispatcher.api;

public class WashCreditCommand : EventCommand
{
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher dispatcher { get; set; }

    [Inject]
    public IPlatFormService plat { get; set; }
    [Inject]
    public IFunctionSetting functionSet { get; set; }

    [Inject]
    public IGameState state { get; set; }

    [Inject]
    public IGameData game { get; set; }

    [Inject]

    public IBaseGameHistory baseHistory { get; set; }

    [Inject]
    public IRecoveryGameState recoveryState { get; set; }

    [Inject]
    public IWebSocket websocket { get; set; }

    [Inject]
    public IEEPROMData EEPromData { get; set; }

    [Inject]
    public IOutputMeters outputMeter { get; set; }

    [Inject]
    public ICreditMeters CreditMetersData { get; set; }

    [Inject]
    public ISystemObj systemobj { get; set; }

    private double remainder;


    public override void Execute()
    {

        string keyOutText = plat.GetKeyOutValue(false).ToString();

        uint keyOutValue = 0;
        // keyOutValue stays 0 when the text is OFF or not a number. The zero test refuses that
        // case and also guards the modulo below.
        if (!keyOutText.Equals("OFF") && uint.TryParse(keyOutText, out keyOutValue) && game.cash >= keyOutValue && !outputMeter.CreditOutPushing && keyOutValue != 0)
        {
            // Set before the payout, so a second request while it is pushing is refused by the
            // check above. It is not cleared here.
            outputMeter.CreditOutPushing = true;
            // Only whole multiples are paid out. For example, cash 250 with key-out 100 pays 200
            // and leaves 50.
            remainder = game.cash % keyOutValue;
            outputMeter.CreditOut = Convert.ToUInt64(game.cash - remainder);
            plat.saveOutputMeterByFieldName("CreditOut");

            baseHistory.washCredit += outputMeter.CreditOut;
                      
            game.cash = Math.Round(game.cash - outputMeter.CreditOut, 4);
            game.credit = Convert.ToInt64(Math.Floor(Math.Round(game.cash / (Math.Round(game.denom, 3)), 4)));
            dispatcher.Dispatch(GamesEvent.GameEvents.CHANGE_CREDIT);
            // Recovery is pointed at the base game's takeRNG state before the save, so a restart
            // comes back there.
            recoveryState.currentScene = (int)ScenesType.BaseGame;
            recoveryState.currentState = (int)RecoveryState.takeRNG;
            dispatcher.Dispatch(GamesEvent.RecoveryEvents.SAVE_BASE_DATA); //SAVE DATA
            //记录异常记录
            ITotalEvent totalEvent = injectionBinder.GetInstance<ITotalEvent>();
            totalEvent.EventType = (int)SystemEvent.EventTypes.CREDIT;
            totalEvent.EventForm = (int)SystemEvent.EventForms.GAME;
            totalEvent.EventCode = (int)SystemEvent.GameEventCodes.WASH_CREDIT;
            // The credit event records the paid amount converted to an int.
            totalEvent.EventValue = System.Convert.ToInt32(outputMeter.CreditOut);
            plat.saveEvent(totalEvent);

            plat.WriteCreditMeterByFieldName(outputMeter.CreditOut, "CreditOut");
            if (systemobj.IsUseAdminServer)
                websocket.SendData(new SendMetersData("Meters",
                       EEPromData.MachineID.ToString(),
                       CreditMetersData.CreditIn,
                       CreditMetersData.CreditOut,
                       CreditMetersData.CoinIn,
                       CreditMetersData.CoinOut,
                       (uint)plat.GetKeyInValue(false),
                       (uint)plat.GetKeyOutValue(false),
                       (uint)plat.GetCoinWay1Value(false),
                       (uint)plat.GetCoinOutValuse(false)));
            dispatcher.Dispatch(GamesEvent.GameEvents.START_WASH_PLAYER_CREDIT);
            // Each close event fires only when the reduced cash is below that limit.
            if (game.cash < functionSet.MaxCentLimit)
            {
                dispatcher.Dispatch(GamesEvent.GameEvents.CASH_OVER_CLOSE);
            }

            if (game.cash < functionSet.MaxtHandPayCentLimit)
            {
                dispatcher.Dispatch(GamesEvent.GameEvents.HAND_PAY_CLOSE);
            }
        }

    }
}
