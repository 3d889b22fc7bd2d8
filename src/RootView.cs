/*
 * Turns raw input and system faults into dispatcher events once per frame. Each Update first
 * re-raises HAVE_SERVER_COMMAND while server lock commands are queued and reports a websocket
 * error while the offline flag is set. It then polls the button board through BtnState and finally
 * the keyboard, so both sources feed the same InputButtonEvents with PRESSED or RELEASED.
 * Unhandled exceptions reported through Unity's log callback become an ERROR_LOCK event, and
 * websocket loss becomes a WEB_SOCKET_ERROR event. Each error is preceded by a LOCK dispatch.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.impl;

/// <summary>
/// 遊戲啟始View
/// </summary>
public class RootView : View
{
  //
  // Constructor
  //
  /// <summary>
  /// 遊戲啟始View的建構子
  /// </summary>
  public RootView() : base()
  {
  }

  //
  // Property
  //
  [Inject(ContextKeys.CONTEXT_DISPATCHER)]
  public IEventDispatcher dispatcher { get; set; }

  /// <summary>
  /// Polled every frame by CheckButtonInput; each index below MAX_BTN_NUM yields a NO_CHANGE,
  /// PRESSED or RELEASED status.
  /// </summary>
  [Inject]
  public IIOButtons BtnState { get; set; }
  
  [Inject]
  public ILogService mylog { get; set; }
  
  /// <summary>
  /// Supplies the serverLockCommands list, the websocketOffLine flag and its error code, all read
  /// on every frame.
  /// </summary>
  [Inject]
  public ISystemObj systemobj { get; set; }
  
  [Inject]
  public IWebSocket ws { get; set; }
  
  //
  // Public Methods
  //
  void Start(){
    // The callback receives every log message Unity writes, so onError has to do its own
    // filtering.
    Application.RegisterLogCallback (onError);
  }
  
  /// <summary>
  /// Only exceptions go further. The message and stack trace are joined with a comma into
  /// EventContext. LOCK is dispatched before HAVE_ERROR, so LOCK listeners run before the error
  /// event is handled.
  /// </summary>
  void onError(string logstring, string stack, LogType logtype){
    if(logtype != LogType.Exception)return;
    TotalEvent e = new TotalEvent();
    e.EventType = (int)SystemEvent.EventTypes.ERROR_LOCK;
    e.EventForm = (int)SystemEvent.EventForms.GAME;
    e.EventContext = logstring+","+stack;
    dispatcher.Dispatch(GamesEvent.GameEvents.LOCK);
    dispatcher.Dispatch(SystemEvent.SystemEvents.HAVE_ERROR,e);
  }
  
  /// <summary>
  /// Builds the same kind of error event as onError, but with the WEB_SOCKET_ERROR type and
  /// systemobj's offline error code as context. It is called from Update, so it fires again on
  /// every frame while websocketOffLine stays true.
  /// </summary>
  void onWebSocketError(){
    TotalEvent e = new TotalEvent();
    e.EventType = (int)SystemEvent.EventTypes.WEB_SOCKET_ERROR;
    e.EventForm = (int)SystemEvent.EventForms.GAME;
    e.EventContext = systemobj.websocketOffLineErrorCode;
    dispatcher.Dispatch(GamesEvent.GameEvents.LOCK);
    dispatcher.Dispatch(SystemEvent.SystemEvents.HAVE_ERROR,e);
    
  }
  
  void Update(){
	  // The event carries no payload. It is raised again on every frame until something empties
	  // serverLockCommands.
	  if(systemobj.serverLockCommands.Count>0){
	    dispatcher.Dispatch(SystemEvent.SystemEvents.HAVE_SERVER_COMMAND);
	  }
	  if(systemobj.websocketOffLine)onWebSocketError();
	  // The cabinet's button board, beside the keyboard below.
	  CheckButtonInput();
	  
	  if(Input.GetKeyDown("a")){
		  dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.AutoPlay,IOButtonEvent.ButtonStatus.PRESSED);
		}
		if(Input.GetKeyUp("a")){
		  dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.AutoPlay,IOButtonEvent.ButtonStatus.RELEASED);
		}
		if(Input.GetKeyDown("1")){
		  dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.StopFirstReel,IOButtonEvent.ButtonStatus.PRESSED);
		}
		if(Input.GetKeyUp("1")){
		  dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.StopFirstReel,IOButtonEvent.ButtonStatus.RELEASED);
		}
		if(Input.GetKeyDown("2")){
		  dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.StopSecondReel,IOButtonEvent.ButtonStatus.PRESSED);
		}
		if(Input.GetKeyUp("2")){
		  dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.StopSecondReel,IOButtonEvent.ButtonStatus.RELEASED);
		}
		if(Input.GetKeyDown("3")){
		  dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.StopThirdReel,IOButtonEvent.ButtonStatus.PRESSED);
		}
		if(Input.GetKeyUp("3")){
		  dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.StopThirdReel,IOButtonEvent.ButtonStatus.RELEASED);
		}
		if(Input.GetKeyDown("4")){
		  dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.StopFourthReel,IOButtonEvent.ButtonStatus.PRESSED);
		}
		if(Input.GetKeyUp("4")){
		  dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.StopFourthReel,IOButtonEvent.ButtonStatus.RELEASED);
		}
		if(Input.GetKeyDown("5")){
		  dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.StopFifthReel,IOButtonEvent.ButtonStatus.PRESSED);
		}
		if(Input.GetKeyUp("5")){
		  dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.StopFifthReel,IOButtonEvent.ButtonStatus.RELEASED);
		}
		// Space acts as the Spin button.
		if(Input.GetKeyDown(KeyCode.Space)){
		  dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.Spin,IOButtonEvent.ButtonStatus.PRESSED);
		}
		if(Input.GetKeyUp(KeyCode.Space)){
		  dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.Spin,IOButtonEvent.ButtonStatus.RELEASED);
		}
		if(Input.GetKeyDown("n")){
		  dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.MaximumBet,IOButtonEvent.ButtonStatus.PRESSED);
		}
		if(Input.GetKeyUp("n")){
		  dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.MaximumBet,IOButtonEvent.ButtonStatus.RELEASED);
		}
		if(Input.GetKeyDown("m")){
		  dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.SettingMenu,IOButtonEvent.ButtonStatus.PRESSED);
		}
		if(Input.GetKeyUp("m")){
		  dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.SettingMenu,IOButtonEvent.ButtonStatus.RELEASED);
		}
		if(Input.GetKeyDown("k")){
		  dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.CheckAccount,IOButtonEvent.ButtonStatus.PRESSED);
		}
		if(Input.GetKeyUp("k")){
		  dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.CheckAccount,IOButtonEvent.ButtonStatus.RELEASED);
		}
		if(Input.GetKeyDown("g")){
		  dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.StopFifthReel,IOButtonEvent.ButtonStatus.PRESSED);
		}
		if(Input.GetKeyUp("g")){
		  dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.StopFifthReel,IOButtonEvent.ButtonStatus.RELEASED);
		}
		// The numeric keypad's plus and minus keys stand in for the attendant key-in and key-out
		// buttons.
		if(Input.GetKeyDown(KeyCode.KeypadPlus)){
		  dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.AttendantKeyIn,IOButtonEvent.ButtonStatus.PRESSED);
		}
		if(Input.GetKeyUp(KeyCode.KeypadPlus)){
		  dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.AttendantKeyIn,IOButtonEvent.ButtonStatus.RELEASED);
		}
		if(Input.GetKeyDown(KeyCode.KeypadMinus)){
		  dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.AttendantKeyOut,IOButtonEvent.ButtonStatus.PRESSED);
		}
		if(Input.GetKeyUp(KeyCode.KeypadMinus)){
		  dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.AttendantKeyOut,IOButtonEvent.ButtonStatus.RELEASED);
		}
		// Only a key-down is handled for "d", so Denom listeners never receive RELEASED from the
		// keyboard.
		if(Input.GetKeyDown("d")){
		  dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.Denom,IOButtonEvent.ButtonStatus.PRESSED);
		}
		// The language switch goes out as a ButtonEvent with 0 as its data, not as a button
		// status.
		if(Input.GetKeyDown("l")){
		  dispatcher.Dispatch(ButtonEvent.ButtonEvents.CHANG_LANGUAGE,0);
		}
		
		// F2 reacts on key release, yet it dispatches the PRESSED status.
		if(Input.GetKeyUp(KeyCode.F2)){
		  	dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.OpenHistory,IOButtonEvent.ButtonStatus.PRESSED);
		 }
		if(Input.GetKeyDown(KeyCode.Escape)){
		  	dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.Escape,IOButtonEvent.ButtonStatus.PRESSED);
		 }
	}
	
	/// <summary>
	/// Walks every board index from 0 to MAX_BTN_NUM - 1 and forwards only real transitions. For
	/// example, if index 8 reports PRESSED this frame, FireButtonEvent(8, PRESSED) sends Spin with
	/// PRESSED. An index with NO_CHANGE sends nothing.
	/// </summary>
	private void CheckButtonInput()
  {
    int status = 0;
    for(byte i=0; i<BtnState.MAX_BTN_NUM; i++)
    {
      status = BtnState.peekBtnState(i);
      // Statuses other than the three handled values fall through both ifs and are dropped as
      // well.
      if(status == (int)IOButtonEvent.ButtonStatus.NO_CHANGE)
        continue;

      if(status == (int)IOButtonEvent.ButtonStatus.PRESSED)
        FireButtonEvent(i, IOButtonEvent.ButtonStatus.PRESSED);
      else if(status == (int)IOButtonEvent.ButtonStatus.RELEASED)
        FireButtonEvent(i, IOButtonEvent.ButtonStatus.RELEASED);
    }
  }

  /// <summary>
  /// Maps each fixed board index to its input event, passing the status through unchanged. Index 0
  /// is MaximumBet, 8 is Spin, and 14 and 15 are coin in and out.
  /// </summary>
  private void FireButtonEvent(int index, IOButtonEvent.ButtonStatus status)
  {
    switch (index){
      case 0: 
        dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.MaximumBet, status);
        break;
      case 1:
        dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.CreditOut, status);
        break;
      case 2:
        dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.AutoPlay, status);
        break;
      case 3:
        dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.StopFirstReel, status);
        break;
      case 4:
        dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.StopSecondReel, status);
        break;
      case 5:
        dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.StopThirdReel, status);
        break;
      case 6:
        dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.StopFourthReel, status);
        break;
      case 7:
        dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.StopFifthReel, status);
        break;
      case 8:
        dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.Spin, status);
        break;
      case 9:
        dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.AttendantKeyIn, status);
        break;
      case 10:
        dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.AttendantKeyOut, status);
        break;
      case 11:
        dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.AttendantKey, status);
        break;
      case 12:
        dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.CheckAccount, status);
        break;
      case 13:
        dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.SettingMenu, status);
        break;
      case 14:
        dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.CoinIn, status);
        break;
      case 15:
        dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.CoinOut, status);
        break;
      // An index above 15 is ignored, so extra board buttons produce no event.
      default:
        break;
    }
  }
}
