/*
 * A symbol cell that turns its animation events into dispatcher events. Spin and stop callbacks go
 * to the local dispatcher for SymbolMediator, and the reel-stopped notice goes to the shared
 * context dispatcher.
 */
using UnityEngine;
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;

/// <summary>
/// 符號方塊
/// </summary>
public class SymbolView : View
{
  //
  // Constructor
  //
  public SymbolView() : base()
  {
  }

  //
  // Property
  //
  [Inject]
  public IEventDispatcher dispatcher { get; set; }
  
  [Inject(ContextKeys.CONTEXT_DISPATCHER)]
  public IEventDispatcher contextDispatcher { get; set; }
  
  //
  // Public Methods
  //
  public void symbolIsStoped()
  {
    // Sends the reel number, parsed from the fifth character of the object's name, just as
    // SymbolMediator parses it.
    contextDispatcher.Dispatch(ReelEvent.ReelEvents.ON_REEL_IS_STOPED, int.Parse(gameObject.name.Substring(4,1)));
  }
  
  //播完一般轉動動畫後換下一個符號
  public void changeIcon(){
    dispatcher.Dispatch(ReelEvent.ReelEvents.CHANGE_ICON);
  }
  
  //播完停止轉動動畫把輪子補到合適的位置
  public void allStopChangeIcon(int plusIndex){
    // plusIndex becomes the offset that SymbolMediator adds to the RNG stop position.
    dispatcher.Dispatch(ReelEvent.ReelEvents.ALL_STOP_CHANGE_ICON, plusIndex);
  }
  
  void OnDestroy() {
    dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
  }
}
