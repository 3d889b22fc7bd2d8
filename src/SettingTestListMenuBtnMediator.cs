/*
 * Registers without doing anything, so each list button's click and hover are handled by its view.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

/// <summary>
///  主設定子物件按下通知主Menu用
/// </summary>
public class SettingTestListMenuBtnMediator : EventMediator
{
    [Inject]
    public SettingTestListMenuBtnView view { get; set; }
    public override void OnRegister()
    {
    }
}
