/*
 * Its registration does nothing, so the return button's behaviour lives in its view.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;


public class Return2GameBtnMediator : EventMediator
{

    [Inject]
    public Return2GameBtnView view { get; set; }

    public override void OnRegister()
    {
        
    }
}
