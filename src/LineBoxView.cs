/*
 * Forwards two Unity-side signals through its injected dispatcher. The flickerDone animation
 * callback becomes FLICKER_ONCE, and destruction of the object becomes ON_DESTROY, which the
 * line-box mediator uses to unregister itself.
 */
using static GamesEvent;
using static LineEvent;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;

public class LineBoxView : View
{
    //由line看到lineBox的動畫只在line停輪播放，故在這裡註冊event給外部
    [Inject] public IEventDispatcher dispatcher { get; set; }
    //lineBox的動畫API，使其呼叫時通知Mediator類型
    public void flickerDone()
    {
        dispatcher.Dispatch(LineEvents.FLICKER_ONCE);
    }

    //不能再放在Mediator的OnRemove裡要用View的OnRemove
    private void OnDestroy()
    {
        dispatcher.Dispatch(GameEvents.ON_DESTROY);
    }
}
