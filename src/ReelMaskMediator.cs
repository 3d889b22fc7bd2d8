using UnityEngine;

///<summary>
///class of a mediator,control the effect of reelMask
///</summary>
public class ReelMaskMediator:CommonMediator {

    [Inject]
    public ReelMaskView view { get; set; }//params of view  
    [Inject]
    public IMathStrips strips{get;set;}//params of strips  
    [Inject]
    public IMathRNG rng{get;set;}//params of rng  
    [Inject]
    public IRecoveryGameState recoveryState { get; set; }//params of recovery state  
    [Inject]
    public IBaseGameRecovery baseRecovery { get; set; }//params of recovery  
    [Inject]
    public IBaseGameHistory baseHistory { get; set; }//params of history  
    [Inject]
    public IFreeGameHistory freeHistory { get; set; }//params of history  
   
   	private SpriteRenderer[][] masks;//params of masks 
	private bool isShowExpect;//params of isShowExpect

	///<summary>
	///override  method of OnRegister
	///</summary>
	public override void OnRegister(){
		isShowExpect=false;
		Texture2D tempText2d=objs.screenBundle.LoadAsset<Texture2D>("base_game_bg");
		tempText2d = null;	
		// masks[x][y] holds the mask on column x, row y, found by child name symbol_mask_ plus
		// both digits.
		masks=new SpriteRenderer[strips.reelXCount][];
		for(byte j=0;j<strips.reelXCount;j++){
			masks[j]=new SpriteRenderer[strips.reelYCount];
			for(byte i=0;i<strips.reelYCount;i++){
				masks[j][i]=view.transform.FindChild("symbol_mask_"+j+i).GetComponent<SpriteRenderer>();
			}
		}
		Listen(true);
		initObjData();
	}

	///<summary>
	///override  method of OnRemove
	///</summary>
	public override void OnRemove(){
		for(byte j=0;j<strips.reelXCount;j++){
			for(byte i=0;i<strips.reelYCount;i++){
				masks[j][i]=null;
			}
			masks[j]=null;
		}
		masks=null;
		Listen(false);
	}

	///<summary>
	///the method of listen
	///</summary>
	private void Listen(bool IsListen){
		dispatcher.UpdateListener(IsListen,GamesEvent.GameEvents.CHANGE_LINE,onShowReelMask);
		// Base game refreshes masks on TAKE_WIN, other scenes on SPIN.
		if (state.currentScene == GamesEvent.GameScenes.BASE_GAME){
			dispatcher.UpdateListener(IsListen,GamesEvent.GameEvents.TAKE_WIN,onShowReelMask);
		}else{
			dispatcher.UpdateListener(IsListen,GamesEvent.GameEvents.SPIN, onShowReelMask);
		}
		// On removal both events are dropped, whatever the scene is now.
		if (!IsListen){
			dispatcher.UpdateListener(IsListen,GamesEvent.GameEvents.TAKE_WIN,onShowReelMask);
			dispatcher.UpdateListener(IsListen,GamesEvent.GameEvents.SPIN, onShowReelMask);
		}
		dispatcher.UpdateListener(IsListen,GamesEvent.GameEvents.CHECK_TAKE_WIN, onShowReelMask); 

		dispatcher.UpdateListener(IsListen,LineEvent.LineEvents.START_PLAY_WILD_ANIMATION, onShowWinHideReelMask); 
		view.dispatcher.UpdateListener(IsListen,GamesEvent.GameEvents.ON_DESTROY, OnRemove);
	}

	///<summary>
	///the method of onShowReelMask, it is a registered method
	///</summary>
	private void onShowReelMask(){
		// Column 0 always stays unmasked and only even rows are touched; columns above
		// game.lineIndex are greyed out.
		for(byte j=1;j<strips.reelXCount;j++){
			for(byte i=0;i<strips.reelYCount;i+=2){
				if (j<=game.lineIndex){
					masks[j][i].enabled=false;
				}else{
					masks[j][i].enabled=true;
				}
			}
		}


	}

	///<summary>
	///the method of onHideSymbolMask, it is a registered method
	///</summary>
	private void onHideSymbolMask(){
		for (byte i=0;i<strips.reelXCount;i++){
			for (byte j=0;j<strips.reelYCount;j++){
				masks[i][j].enabled=false;
			}
		}
	}

	///<summary>
	///the method of onShowWinHideReelMask,it is a registered method
	///</summary>
	private void onShowWinHideReelMask(){
		for(byte j=1;j<strips.reelXCount;j++){
			for(byte i=0;i<strips.reelYCount;i+=2){
				// Wild positions are uncovered so their animation shows through the mask.
				if (rng.allWildPosition[j,i]){
					masks[j][i].enabled=false;
				}
			}
		}
	}

	///<summary>
	///method of initObjData
	///</summary>
	private void initObjData(){
		// In history mode the masks are left as they are.
		if (state.currentState == GamesEvent.GameStates.HISTORY)
		{
		}
		else
		{
			onShowReelMask();
		}
	}
}
