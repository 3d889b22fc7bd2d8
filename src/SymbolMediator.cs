/*
 * Drives one symbol cell on a reel through spinning, stopping, win flicker and wild animation. The
 * reel number comes from the GameObject name, and the strip comes from strips for the current
 * scene. The view's local dispatcher relays animation callbacks: CHANGE_ICON steps the shared
 * reelData.nowIconIndex backwards through the strip, and ALL_STOP_CHANGE_ICON sets the final
 * symbol from the RNG position plus an offset. Line events from the shared dispatcher start
 * flickering when a win position matches this cell's reel and symbolLocation. displayLine resets
 * the flickering.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.api;

/// <summary>
/// 符號控制方塊
/// </summary>
public class SymbolMediator : CommonMediator
{
  protected Animator animator;		//本身的動畫元件
  protected Animator symbolAnimator;	//符號方塊的動畫元件
  protected TextMesh symbolTextMesh;	//符號方塊的數值顯示
  protected Transform icon;			//符號方塊的本體(不含特效)
  protected int reelNum;			//本身是第幾輪的
  /// <summary>
  /// The symbol IDs for this reel, in strip order. Both the spin and stop handlers index into it
  /// and wrap around its length.
  /// </summary>
  protected uint[] stripNum;			//紀錄本輪的要量滾動到哪個符號		
  /// <summary>
  /// Set while the cell plays the all-wild animation. The one-time and three-time flickers are
  /// skipped until displayLine clears it.
  /// </summary>
  protected bool currentIsShowWild;
  /// <summary>
  /// 999 marks that no symbol has been shown yet. The one-time and three-time flickers skip a cell
  /// that still holds it.
  /// </summary>
  protected uint currentSymbolID = 999;//目前在顯示的符號是甚麼
  
  //
  // Constructor
  //
  public SymbolMediator() : base()
  {
  }
 

  //
  // Property
  //
  [Inject]
  public SymbolView view { get; set; }
 
  [Inject]
  public IMathRNG rng { get; set; }

  [Inject]
  public IMathStrips strips { get; set; }
   
  [Inject]
  public IReelData reelData {get; set;}
 
  //
  // Override Methods
  //
  public override void OnRegister()
  {
    // Parses the fifth character of the GameObject's name as the reel number. A shorter name or a
    // non-digit in that place throws here.
    reelNum = int.Parse(view.name.Substring(4,1));	//取得本身是第幾輪的
    // The base game uses the base-game strip, and any other scene uses the free-game strip.
    if(state.currentScene == GamesEvent.GameScenes.BASE_GAME){
      stripNum = strips.getBaseGameStripByReelNum(reelNum);	//依第幾輪拿一般遊戲的量象條
    }else{
      stripNum = strips.getFreeGameStripByReelNum(reelNum);	//依第幾輪拿免費遊戲的量象條
    }
    
    animator = gameObject.GetComponent<Animator>();			//取動畫元件
    icon = view.transform.FindChild("UI").FindChild("symbolIcon");	
    symbolAnimator = gameObject.transform.FindChild("UI").FindChild("symbolIcon").GetComponent<Animator>();
    symbolTextMesh = gameObject.transform.FindChild("UI").FindChild("IconNum").GetComponent<TextMesh>();
    // The number display starts empty.
    symbolTextMesh.text = string.Empty;
    
    Listen(true);
    // Only cells with a symbolLocation from 0 to reelYCount - 1 are visible rows, and only those
    // are marked as present in objs.symbols.
    if (animator.GetInteger("symbolLocation") >= 0 && animator.GetInteger("symbolLocation") < strips.reelYCount)
    {
      objs.symbols[reelNum, animator.GetInteger("symbolLocation")] = true;
    }
  }

  public override void OnRemove()
  {
    icon = null;
    stripNum = null;
    animator  =  symbolAnimator = null;
    symbolTextMesh = null;
    Listen(false);
    // These removals come after Listen(false), which already unregistered the same handlers.
    dispatcher.RemoveListener(GamesEvent.GameEvents.TAKE_WIN, displayLine);
    dispatcher.RemoveListener(GamesEvent.GameEvents.SPIN, displayLine);
  }
  
  //
  // Public Methods
  //
  protected void Listen(bool IsListen)
  {
    // Handlers on view.dispatcher get callbacks from this cell's own view, while dispatcher
    // carries game-wide events.
    view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
    view.dispatcher.UpdateListener(IsListen, ReelEvent.ReelEvents.CHANGE_ICON, onChangeIcon);
    view.dispatcher.UpdateListener(IsListen, ReelEvent.ReelEvents.ALL_STOP_CHANGE_ICON, onAllReelStopChangeIcon);
    dispatcher.UpdateListener(IsListen, LineEvent.LineEvents.FLICKER_ALL_THE_TIME, goToFlickAllTheTime);
    dispatcher.UpdateListener(IsListen, LineEvent.LineEvents.FLICKER_ONE_TIME, goToFlickOneTime);
    dispatcher.UpdateListener(IsListen, LineEvent.LineEvents.FLICKER_THREE_TIME, goToFlickThreeTime);
    
    dispatcher.UpdateListener(IsListen, LineEvent.LineEvents.START_PLAY_WILD_ANIMATION, goToFlickAllWild);
    // Flicker reset is tied to TAKE_WIN in the base game and to SPIN in other scenes, while
    // CHECK_TAKE_WIN below resets it in both.
    if(state.currentScene == GamesEvent.GameScenes.BASE_GAME){
      dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.TAKE_WIN, displayLine);
    }else{
      dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.SPIN, displayLine);
    }
    // On removal both handlers are removed, whichever scene registered them.
    if(!IsListen){
      dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.TAKE_WIN, displayLine);
      dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.SPIN, displayLine);
    }
    dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.CHECK_TAKE_WIN, displayLine);
    dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.LOCK, locked);
  }
  
  //一般的轉動的
  public virtual void onChangeIcon(IEvent evt)
  {
    //將量表換成下一個標的去
    currentSymbolID = stripNum[reelData.nowIconIndex[reelNum]];
    // The animation is restarted at time 0 under the state "symbol_" plus the symbol's string ID.
    symbolAnimator.PlayInFixedTime("symbol_"+strips.strSymbolID[currentSymbolID],-1,0f);
    // The index walks backwards and wraps. With a 20-symbol strip, index 0 shows stripNum[0] and
    // then becomes 19.
    if (--reelData.nowIconIndex[reelNum] < 0) reelData.nowIconIndex[reelNum] = stripNum.Length-1;

    // While stopping, stopIndex counts down once per symbol change and drives both the animator
    // and the icon's depth.
    if (animator.GetBool("wantStop"))
    {
      //第二次停時轉一個位置要把半個符號跳過去
      if (reelData.stopIndex[reelNum] == -2)
      {
        if(animator.GetBool("slow")){
          // At stopIndex -2 the animation jumps partway into the stop clip: 21 ms into the slow
          // clip or 52 ms into the normal one.
          animator.Play("SlowStopRollingBy-2",-1,21f/1000f);
        }else{
          animator.Play("stopRollingBy-2",-1,52f/1000f);
        }
      }
      //改變位置編號
      icon.position = new Vector3(icon.transform.position.x, icon.transform.position.y, -0.01f * reelData.stopIndex[reelNum]);
      // The post-decrement passes the current value to the animator and lowers it for the next
      // call. For example, stopIndex 1 sets stopTo to 1, and the next call sees 0.
      animator.SetInteger("stopTo", reelData.stopIndex[reelNum]--);
    }
  }

  //所有輪停止的時候換符號，為了要固定出來的符號
  public virtual void onAllReelStopChangeIcon(IEvent evt)
  {
    //拿到要察看的位置
    int plusIndex = int.Parse(evt.data.ToString());
    // The offset from the animation event is added to this reel's RNG stop position on the strip.
    long stripIndex = rng.baseGameRNG[reelNum] + plusIndex;
    
    //調整索引數
    if (stripIndex < 0)
    {
      // Wraps once at either end. With a strip length of 20, position 0 and offset -1 give 19,
      // while position 19 and offset 2 give 21, which wraps to 1.
      stripIndex = stripNum.Length + stripIndex;
    }
    else if (stripIndex >= stripNum.Length)
    {
      stripIndex = stripIndex - stripNum.Length;
    }

    //將量表換成下一個標的去
    icon.position = new Vector3(icon.transform.position.x, icon.transform.position.y, -0.01f * plusIndex);
    // The symbol shown is fixed by the RNG result rather than by nowIconIndex, so the final
    // symbols do not depend on how far the spin animation ran.
    currentSymbolID = stripNum[stripIndex];
    symbolAnimator.PlayInFixedTime("symbol_"+strips.strSymbolID[currentSymbolID],-1,0f);
  }
  
  /// <summary>
  /// Starts the wild animation only on cells whose row is flagged in rng.allWildPosition for this
  /// reel.
  /// </summary>
  protected virtual void goToFlickAllWild(IEvent eve){
    //如果這隻有位置且是在WildLocation之上的
    if (animator.GetInteger("symbolLocation") >= 0 && rng.allWildPosition[reelNum,animator.GetInteger("symbolLocation")])
    {
      currentIsShowWild = true;
      symbolAnimator.SetBool("isPlaying", true);
      symbolAnimator.SetBool("cancelPlay", false);
    }
  }
  
  /// <summary>
  /// eve.data must be a WinLineDetail whose Position entries are [reel, row] pairs. The cell
  /// flickers once only if one pair matches its own reel and symbolLocation.
  /// </summary>
  protected virtual void goToFlickOneTime(IEvent eve){
    GameWebSocketServer.ServerResponseWinLineDetail winLine = (GameWebSocketServer.ServerResponseWinLineDetail)eve.data;
    bool canBlink=false;
    
    //取出這個中獎座標是否有跟此符號的座標一樣
    for(byte j=0;j<winLine.Position.Count;j++){
      if(winLine.Position[j][0]==reelNum && winLine.Position[j][1]==animator.GetInteger("symbolLocation")){
        canBlink=true;
        break;
      }
    }
    // A cell that is showing a wild or that has never been given a symbol stays still.
    if (animator.GetInteger("symbolLocation") >= 0 && canBlink && !currentIsShowWild && currentSymbolID!=999)
    {
      symbolAnimator.PlayInFixedTime("symbol_"+strips.strSymbolID[currentSymbolID],-1);
      symbolAnimator.SetTrigger("flicker1");
      symbolAnimator.SetTrigger("once");
      symbolAnimator.SetBool("isPlaying", true);
      symbolAnimator.SetBool("cancelPlay", false);
    }
  }
  
  /// <summary>
  /// Uses the same position match and guards as the one-time flicker, but fires the flicker3
  /// trigger.
  /// </summary>
  protected virtual void goToFlickThreeTime(IEvent eve){
    GameWebSocketServer.ServerResponseWinLineDetail winLine = (GameWebSocketServer.ServerResponseWinLineDetail)eve.data;
    bool canBlink=false;
    for(byte j=0;j<winLine.Position.Count;j++){
      if(winLine.Position[j][0]==reelNum && winLine.Position[j][1]==animator.GetInteger("symbolLocation")){
        canBlink=true;
        break;
      }
    }
    if (animator.GetInteger("symbolLocation") >= 0 && canBlink && !currentIsShowWild && currentSymbolID!=999)
    {
      symbolAnimator.PlayInFixedTime("symbol_"+strips.strSymbolID[currentSymbolID],-1);
      symbolAnimator.SetTrigger("flicker3");
      symbolAnimator.SetBool("isPlaying", true);
      symbolAnimator.SetBool("cancelPlay", false);
    }
  }
  
  /// <summary>
  /// Unlike the other flickers, this one ignores currentIsShowWild and currentSymbolID and only
  /// needs a matching position.
  /// </summary>
  protected virtual void goToFlickAllTheTime(IEvent eve){
    GameWebSocketServer.ServerResponseWinLineDetail winLine = (GameWebSocketServer.ServerResponseWinLineDetail)eve.data;
    bool canBlink=false;
    for(byte j=0;j<winLine.Position.Count;j++){
      if(winLine.Position[j][0]==reelNum && winLine.Position[j][1]==animator.GetInteger("symbolLocation")){
        canBlink=true;
        break;
      }
    }
    if (animator.GetInteger("symbolLocation") >= 0 && canBlink )
    {
      symbolAnimator.SetTrigger("flicker1");
      symbolAnimator.SetBool("isPlaying", true);
      symbolAnimator.SetBool("cancelPlay", false);
    }
  }
  
  /// <summary>
  /// Stops any running flicker or wild animation and resets the wild flag, so the next win display
  /// starts clean.
  /// </summary>
  protected void displayLine(){
    //設定讓特效停止
    symbolAnimator.SetBool("cancelPlay", true);
    symbolAnimator.ResetTrigger("once");
    symbolAnimator.SetBool("isPlaying", false);
    currentIsShowWild = false;
  }
  
  /// <summary>
  /// Sets the animator speed to 0, which freezes the symbol animation in place once LOCK is
  /// received. Nothing shown here resets the speed.
  /// </summary>
  protected void locked(){
    symbolAnimator.speed = 0;
  }
}
