/*
 * Lights one on-screen button image while its matching hardware input is held down. On
 * registration the mediator loads two sprites. It then subscribes onViewIsClick to sixteen input
 * button events on the context dispatcher, and OnRemove to the view's own ON_DESTROY event so the
 * same set is removed. Every instance receives every input event. onViewIsClick forwards an event
 * to changeImage only when the event type matches the view's GameObject name. changeImage reads
 * the event data as a pressed or released status and picks the sprite.
 */
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;


public class ButtonImgLightMediator : EventMediator
{
    /// <summary>
    /// These sprites are loaded once per mediator instance, when it registers.
    /// changeImage swaps between them.
    /// </summary>
    private Sprite Light;
    private Sprite UnLight;

    /// <summary>
    /// Shared context-wide dispatcher on which the input button events arrive; distinct from
    /// view.dispatcher, which only carries this view's ON_DESTROY.
    /// </summary>
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher contextDispatcher { get; set; }

    [Inject]
    public ButtonImgLightView view
    {
        get;
        set;
    }

    /// <summary>
    /// With IsListen true each handler is added, with false the same handlers are removed.
    /// OnRegister and OnRemove both go through here, so adding an event to this list keeps
    /// subscription and unsubscription paired.
    /// </summary>
    private void Listen(bool IsListen)
    {
        contextDispatcher.UpdateListener(IsListen, IOButtonEvent.InputButtonEvents.MaximumBet, onViewIsClick);
        contextDispatcher.UpdateListener(IsListen, IOButtonEvent.InputButtonEvents.CreditOut, onViewIsClick);
        contextDispatcher.UpdateListener(IsListen, IOButtonEvent.InputButtonEvents.AutoPlay, onViewIsClick);
        contextDispatcher.UpdateListener(IsListen, IOButtonEvent.InputButtonEvents.StopFirstReel, onViewIsClick);
        contextDispatcher.UpdateListener(IsListen, IOButtonEvent.InputButtonEvents.StopSecondReel, onViewIsClick);
        contextDispatcher.UpdateListener(IsListen, IOButtonEvent.InputButtonEvents.StopThirdReel, onViewIsClick);
        contextDispatcher.UpdateListener(IsListen, IOButtonEvent.InputButtonEvents.StopFourthReel, onViewIsClick);
        contextDispatcher.UpdateListener(IsListen, IOButtonEvent.InputButtonEvents.StopFifthReel, onViewIsClick);
        contextDispatcher.UpdateListener(IsListen, IOButtonEvent.InputButtonEvents.Spin, onViewIsClick);
        contextDispatcher.UpdateListener(IsListen, IOButtonEvent.InputButtonEvents.AttendantKeyIn, onViewIsClick);
        contextDispatcher.UpdateListener(IsListen, IOButtonEvent.InputButtonEvents.AttendantKeyOut, onViewIsClick);
        contextDispatcher.UpdateListener(IsListen, IOButtonEvent.InputButtonEvents.AttendantKey, onViewIsClick);
        contextDispatcher.UpdateListener(IsListen, IOButtonEvent.InputButtonEvents.CheckAccount, onViewIsClick);
        contextDispatcher.UpdateListener(IsListen, IOButtonEvent.InputButtonEvents.SettingMenu, onViewIsClick);
        contextDispatcher.UpdateListener(IsListen, IOButtonEvent.InputButtonEvents.CoinIn, onViewIsClick);
        contextDispatcher.UpdateListener(IsListen, IOButtonEvent.InputButtonEvents.CoinOut, onViewIsClick);
        // When the view is destroyed its ON_DESTROY calls OnRemove, which calls back into this
        // method with false and so also detaches this very listener.
        view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
    }

    public override void OnRegister()
    {
        // Both sprites are loaded before Listen(true), so they are in place before the first input
        // event can reach changeImage.
        Light = Resources.Load<Sprite>("Sprites/GameMenu/images/others/ButtonLight");
        UnLight = Resources.Load<Sprite>("Sprites/GameMenu/images/others/ButtonUnLight");
        Listen(true);
    }
    public override void OnRemove()
    {
        Listen(false);
    }

    /// <summary>
    /// Runs only when the garbage collector finalizes the mediator, and does nothing but log.
    /// </summary>
    ~ButtonImgLightMediator()
    {
        Debug.Log("~ButtonImgLightMediator");
    }

    /// <summary>
    /// Expects evt.data to hold an IOButtonEvent.ButtonStatus; PRESSED shows the Light sprite,
    /// RELEASED the UnLight sprite, and any other status leaves the image as it is.
    /// </summary>
    public void changeImage(IEvent evt)
    {
        switch ((IOButtonEvent.ButtonStatus)evt.data)
        {
            case IOButtonEvent.ButtonStatus.PRESSED:
                // Looks up the Image on the view on each call, so the view's GameObject must carry
                // an Image component.
                view.GetComponent<Image>().sprite = Light;
                break;
            case IOButtonEvent.ButtonStatus.RELEASED:
                view.GetComponent<Image>().sprite = UnLight;
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Every mediator of this type gets every input event, so the event type is compared with the
    /// view's name to pick the one button to change. Example: a Spin event reaching the mediator
    /// whose view is named "CoinIn" does nothing, while the one named "Spin" swaps its sprite.
    /// </summary>
    public void onViewIsClick(IEvent evt)
    {
        switch ((IOButtonEvent.InputButtonEvents)evt.type)
        {
            case IOButtonEvent.InputButtonEvents.MaximumBet:
                if (view.name.Equals("MaximumBet"))
                {
                    changeImage(evt);
                }
                break;

            case IOButtonEvent.InputButtonEvents.CreditOut:
                if (view.name.Equals("CreditOut"))
                {
                    changeImage(evt);
                }
                break;

            case IOButtonEvent.InputButtonEvents.AutoPlay:
                if (view.name.Equals("AutoPlay"))
                {
                    changeImage(evt);
                }
                break;

            case IOButtonEvent.InputButtonEvents.StopFirstReel:
                if (view.name.Equals("StopFirstReel"))
                {
                    changeImage(evt);
                }
                break;

            case IOButtonEvent.InputButtonEvents.StopSecondReel:
                if (view.name.Equals("StopSecondReel"))
                {
                    changeImage(evt);
                }
                break;

            case IOButtonEvent.InputButtonEvents.StopThirdReel:
                if (view.name.Equals("StopThirdReel"))
                {
                    changeImage(evt);
                }
                break;
            case IOButtonEvent.InputButtonEvents.StopFourthReel:
                if (view.name.Equals("StopFourthReel"))
                {
                    changeImage(evt);
                }
                break;
            case IOButtonEvent.InputButtonEvents.StopFifthReel:
                if (view.name.Equals("StopFifthReel"))
                {
                    changeImage(evt);
                }
                break;
            case IOButtonEvent.InputButtonEvents.Spin:
                if (view.name.Equals("Spin"))
                {
                    changeImage(evt);
                }
                break;
            case IOButtonEvent.InputButtonEvents.AttendantKeyIn:
                if (view.name.Equals("AttendantKeyIn"))
                {
                    changeImage(evt);
                }
                break;
            case IOButtonEvent.InputButtonEvents.AttendantKeyOut:
                if (view.name.Equals("AttendantKeyOut"))
                {
                    changeImage(evt);
                }
                break;
            case IOButtonEvent.InputButtonEvents.AttendantKey:
                if (view.name.Equals("AttendantKey"))
                {
                    changeImage(evt);
                }
                break;
            case IOButtonEvent.InputButtonEvents.CheckAccount:
                if (view.name.Equals("CheckAccount"))
                {
                    changeImage(evt);
                }
                break;
            case IOButtonEvent.InputButtonEvents.SettingMenu:
                if (view.name.Equals("SettingMenu"))
                {
                    changeImage(evt);
                }
                break;
            case IOButtonEvent.InputButtonEvents.CoinIn:
                if (view.name.Equals("CoinIn"))
                {
                    changeImage(evt);
                }
                break;
            case IOButtonEvent.InputButtonEvents.CoinOut:
                if (view.name.Equals("CoinOut"))
                {
                    changeImage(evt);
                }
                break;
            // Event types outside the sixteen subscribed ones fall through here without effect.
            default:
                break;
        }
    }
}
