/*
 * Drives one slot reel. On registration it picks the base or free-game strip for the view's reel
 * number, creates reelYCount + 2 symbol objects that show strip entries around the RNG stop, and
 * subscribes to spin, stop, audio, volume and lock events. A spin sets every symbol animator
 * rolling. Stops arrive either as a jump of each animator straight to a stopRollingBy state, or as
 * per-reel requests that set wantStop and write the final strip index into reelData. The
 * callStoped array is shared by both stop paths so each symbol is stopped once per spin, and
 * onSpin clears it.
 */
using UnityEngine;
using static GamesEvent;
using static ReelEvent;
using static LineEvent;
using strange.extensions.dispatcher.eventdispatcher.api;
using static ButtonEvent;

public class ReelMediatorV4 : CommonMediator{
	/// <summary>
	/// One object per visible row plus two extra, filled by initSymbols in row order -2 upward.
	/// </summary>
	protected GameObject[] symbols;
	/// <summary>
	/// Ends up as the root Animator of the last symbol created; the per-reel stop handlers read its
	/// wantStop to tell whether this reel is already stopping.
	/// </summary>
	protected Animator animator;
	protected Animator[] symbolAnimators;
	protected SymbolView[] symbolViews;
	/// <summary>
	/// Icon child animator, used only while initSymbols sets each starting icon; it is left
	/// pointing at the last symbol's icon.
	/// </summary>
	protected Animator symbolAnimator;
	protected AudioSource[] audios;
	protected AudioClip stopAudio;
	protected AudioClip hitAudio;
	/// <summary>
	/// Strip for this reel; each entry indexes strips.strSymbolID.
	/// </summary>
	protected uint[] stripNum;
	protected int nowIconIndex;
	protected int stopTo;
	protected int rngPlus;
	/// <summary>
	/// One flag per symbol, set once a stop has been requested this spin so a second stop path
	/// leaves it alone.
	/// </summary>
	protected bool[] callStoped;
	/// <summary>
	/// Starts true, goes false on a spin and true again on ON_ALL_REEL_IS_STOPED.
	/// </summary>
	protected bool allReelStop = true;
	
	[Inject]
	public ReelView view{ get; set;}
	[Inject]
	public IMathStrips strips{ get; set;}
	[Inject]
	public IMathRNG rng{ get; set;}
	[Inject]
	public IReelData reelData{ get; set;}
	[Inject]
	public IRecoveryGameState recoveryState{ get; set;}
	[Inject]
	public IBaseGameRecovery baseRecovery{ get; set;}
	
	public override void OnRegister (){
		// Allocated before initSymbols, which writes into it.
		symbols = new GameObject[strips.reelYCount + 2];
		
		//load audio
		stopAudio = Resources.Load<AudioClip>("Music/basegame/SpinStop" + view.reelNum);
		// A hit clip exists only for reels 0 to 2, matching the reelNum < 3 test in playStopAudio.
		if(view.reelNum < 3) hitAudio = Resources.Load<AudioClip>("Music/basegame/hitReel" + view.reelNum);
		audios = view.GetComponents<AudioSource>();
		
		Listen(true);
		if(state.currentScene == GameScenes.FREE_GAME){
			stripNum = strips.getFreeGameStripByReelNum(view.reelNum);
		}
		else{
			stripNum = strips.getBaseGameStripByReelNum(view.reelNum);
		}
		// Parks the reel's current index at the last strip entry until a stop writes a real one.
		reelData.nowIconIndex[view.reelNum] = stripNum.Length - 1;
		initSymbols();
		rngPlus = strips.reelYCount;
		// Must exist before initObjData, which may call onSpin and clear these flags.
		callStoped = new bool[strips.reelYCount + 2];
		initObjData();
		objs.reel = true;
	}
	
	/// <summary>
	/// Bound to the view's ON_DESTROY event; stops and detaches all audio, drops references and
	/// unsubscribes.
	/// </summary>
	public override void OnRemove(){
		animator = symbolAnimator = null;
		callStoped = null;
		stripNum = null;
		for(int i = 0; i < symbols.Length; i++){
			symbols[i] = null;
		}
		symbols = null;
		for(int i = 0; i < symbolAnimators.Length; i++){
			symbolAnimators[i] = null;
			symbolViews[i] = null;
		}
		symbolAnimators = null;
		symbolViews = null;
		symbolAnimator = null;
		for(int i = 0; i < audios.Length; i++){
			audios[i].Stop();
			audios[i].clip = null;
			audios[i] = null;
		}
		audios = null;
		stopAudio = null;
		hitAudio = null;
		Listen(false);
		objs.reel = false;
	}
	
	/// <summary>
	/// Listen(true) adds and Listen(false) removes the same subscriptions, so both come from this
	/// one list.
	/// </summary>
	protected virtual void Listen (bool IsListen){
		view.dispatcher.UpdateListener(IsListen, GameEvents.ON_DESTROY, OnRemove);
		dispatcher.UpdateListener(IsListen, GameEvents.SPIN, onSpin);
		dispatcher.UpdateListener(IsListen, GameEvents.STOP_ALL_REEL, goStopAllReel);
		dispatcher.UpdateListener(IsListen, GameEvents.GET_RNG_STOP_ALL_REEL, getRNGThanStopAllReel);
		dispatcher.UpdateListener(IsListen, ReelEvents.TOUCH_STOP_ONE_RELL, goTouchStopReel);
		//下列兩個事件監聽分別為單停,鈴鐺停
		dispatcher.UpdateListener(IsListen, ReelEvents.STOP_RELL_ONE_BY_ONE, onGetRngStopByNumber);
		dispatcher.UpdateListener(IsListen, ReelEvents.STOP_RELL_ONE_BY_ONE_AND_SLOW, slowStopByNumber);
		dispatcher.UpdateListener(IsListen, GameEvents.ON_ALL_REEL_IS_STOPED, onAllReelStoped);
		dispatcher.UpdateListener(IsListen, ReelEvents.SHOW_WIN_LINE, goShowWinLine);
		dispatcher.UpdateListener(IsListen, ReelEvents.ON_REEL_IS_STOPED, playStopAudio);
		dispatcher.UpdateListener(IsListen, ButtonEvents.CHANG_VOICE, voiceChange);
		dispatcher.UpdateListener(IsListen, GameEvents.LOCK, locked);
	}
	
	public void goShowWinLine(IEvent evt){
		
	}
	
	/// <summary>
	/// Each animator restarts from its own row's clip, e.g. row 0 with symbolLocation -2 plays
	/// "startRollingSingleBy-2". The shared rng.reelStopedCount is reset, so each reel's mediator
	/// resets it on the same SPIN.
	/// </summary>
	public virtual void onSpin(){
		for(int i = 0; i < strips.reelYCount + 2; i++){
			symbolAnimators[i].Play("startRollingSingleBy" + symbolAnimators[i].GetInteger("symbolLocation"), -1);
			symbolAnimators[i].SetBool("rolling", true);
			symbolAnimators[i].SetBool("wantStop", false);
			symbolAnimators[i].SetBool("slow", false);
			callStoped[i] = false;
			symbolAnimators[i].speed = 1F;
			symbolAnimators[i].SetFloat("speed", 1F);
		}
		rng.reelStopedCount = 0;
		allReelStop = false;
	}
	
	/// <summary>
	/// Stops at once only when no RNG result is pending; hitAllReelStop is set in either case.
	/// getRNGThanStopAllReel stops without checking waitRNG.
	/// </summary>
	public void goStopAllReel(){
		if(!rng.waitRNG) onGetRngStopAllReel();
		rng.hitAllReelStop = true;
	}
	public void getRNGThanStopAllReel(){
		onGetRngStopAllReel();
	}
	
	public void goTouchStopReel(IEvent evt){
		// Event data is a reel number in text form; only the matching reel acts, and only if it
		// has not already got wantStop.
		if(view.reelNum == int.Parse(evt.data.ToString()) && !animator.GetBool("wantStop")){
			onGetRngStopAllReel();
		}
	}
	
	public virtual void onAllReelStoped(IEvent evt){
		allReelStop = true;
		for(int i = 0; i < strips.reelYCount + 2; i++){
			symbolAnimators[i].SetBool("rolling", false);
			symbolAnimators[i].SetBool("wantStop", false);
			// -99 lies outside the row range -2 to 2 used elsewhere for stopTo.
			symbolAnimators[i].SetInteger("stopTo", -99);
			symbolAnimators[i].SetFloat("speed", 0.4F);
		}
	}
	
	public void slowStopByNumber(IEvent evt){
		if(view.reelNum == int.Parse(evt.data.ToString()) && !animator.GetBool("wantStop")){
			setReelStopValueBySlow();
		}
	}
	
	public void onGetRngStopByNumber(IEvent evt){
		if(view.reelNum == int.Parse(evt.data.ToString()) && !animator.GetBool("wantStop")){
			setReelStopValue();
		}
	}
	
	/// <summary>
	/// Only this reel's symbols are handled. Each still-rolling symbol jumps to the stop state for
	/// the row it is moving into, and the SymbolView gets the row after that, wrapping 2 to -2. For
	/// example, "SymbolRolling0to1" plays "stopRollingBy1" and passes 2. A symbol already in a stop
	/// state moves one row further on.
	/// </summary>
	public virtual void onGetRngStopAllReel(){
		for(int i = 0; i < strips.reelYCount + 2; i++){
			if(symbolAnimators[i].GetBool("rolling")){
				if(symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("SymbolRolling-1to0") ||
				   symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("startRollingSingleBy-1")){
					symbolAnimators[i].PlayInFixedTime("stopRollingBy0", -1);
					symbolViews[i].allStopChangeIcon(1);
				}
				else if(symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("SymbolRolling0to1") ||
				   symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("startRollingSingleBy0")){
					symbolAnimators[i].PlayInFixedTime("stopRollingBy1", -1);
					symbolViews[i].allStopChangeIcon(2);
				}
				else if(symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("SymbolRolling1to2") ||
				   symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("startRollingSingleBy1")){
					symbolAnimators[i].PlayInFixedTime("stopRollingBy2", -1);
					symbolViews[i].allStopChangeIcon(-2);
				}
				else if(symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("SymbolRolling2to3") ||
				   symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("startRollingSingleBy2")){
					symbolAnimators[i].PlayInFixedTime("stopRollingBy-2", -1);
					symbolViews[i].allStopChangeIcon(-1);
				}
				else if(symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("SymbolRolling-2to-1") ||
				   symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("startRollingSingleBy-2")){
					//因為會有外面移動完正好的情況，此處需要再判斷是否在slow時為移動到1
					if(symbolAnimators[i].GetBool("wantStop") && symbolAnimators[i].GetInteger("stopTo") == -2){}
					else{
						symbolAnimators[i].PlayInFixedTime("stopRollingBy-1", -1);
						symbolViews[i].allStopChangeIcon(0);
					}
				}
			//進入stop時應為下一個顯示值
				else if(symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("stopRollingBy-1")){
					symbolAnimators[i].PlayInFixedTime("stopRollingBy0", -1);
					symbolViews[i].allStopChangeIcon(1);
				}
				else if(symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("stopRollingBy0")){
					symbolAnimators[i].PlayInFixedTime("stopRollingBy1", -1);
					symbolViews[i].allStopChangeIcon(2);
				}
				else if(symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("stopRollingBy1")){
					symbolAnimators[i].PlayInFixedTime("stopRollingBy2", -1);
					symbolViews[i].allStopChangeIcon(-2);
				}
				else if(symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("stopRollingBy2")){
					symbolAnimators[i].PlayInFixedTime("stopRollingBy-2", -1);
					symbolViews[i].allStopChangeIcon(-1);
				}
				else if(symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("stopRollingBy-2")){
					symbolAnimators[i].PlayInFixedTime("stopRollingBy-1", -1);
					symbolViews[i].allStopChangeIcon(0);
				}
				// Set even when no state name matched, so later per-reel stops skip this symbol.
				callStoped[i] = true;
			}
		}
	}
	
	/// <summary>
	/// Sets wantStop on each symbol not yet stopped and records stopIndex = reelYCount - 1 and
	/// nowIconIndex = RNG + 3, wrapped over the strip. For example, with strip length 30 and RNG
	/// 28, 31 wraps to index 1. The reel-level values are rewritten once per symbol, each time with
	/// the same result.
	/// </summary>
	protected virtual void setReelStopValue(){
		for(int i = 0; i < strips.reelYCount + 2; i++){
			if(!callStoped[i]){
				symbolAnimators[i].SetBool("wantStop", true);
				callStoped[i] = true;
				reelData.stopIndex[view.reelNum] = strips.reelYCount - 1;
				//這裡才是公正的，改的部分，原本是從上到下的值判定，但應該是從下到上，所以避免在從上到下判定時不能改到判定值
				if(rng.baseGameRNG[view.reelNum] + 3 >= stripNum.Length) reelData.nowIconIndex[view.reelNum] = (int)((rng.baseGameRNG[view.reelNum]+3)%((uint)stripNum.Length));  
				else reelData.nowIconIndex[view.reelNum] = (int)(rng.baseGameRNG[view.reelNum]) + 3;
			}
		}

	}

	/// <summary>
	/// Chooses how far the slow stop runs. The step stays 14 unless symbol ID 1 appears in the
	/// reelYCount + 2 entries from the current index and also in those from the RNG stop, in which
	/// case it is 18.
	/// </summary>
	protected virtual void setReelStopValueBySlow(){
		bool hit = false;
		byte step = 14;
		for(int i = 0; i < strips.reelYCount + 2; i++){
			// The modulo wraps the window past the strip end back to its start.
			if(stripNum[(reelData.nowIconIndex[view.reelNum] + i) % stripNum.Length] == 1){
				hit = true;
				break;
			}
		}
		if(hit){
			for(int i = 0; i < strips.reelYCount + 2; i++){
				if(stripNum[(rng.baseGameRNG[view.reelNum] + i) % stripNum.Length] == 1){
					step = 18;
					break;
				}
			}
		}

        for (int i = 0; i < strips.reelYCount + 2; i++)
        {
			if(!callStoped[i]){
				symbolAnimators[i].SetBool("wantStop", true);
				symbolAnimators[i].SetBool("slow", true);
				callStoped[i] = true;
				// Unlike the normal stop, the slow stop stores the step itself as stopIndex.
				reelData.stopIndex[view.reelNum] = step;
				//這裡才是公正的，改的部分，原本是從上到下的值判定，但應該是從下到上，所以避免在從上到下判定時不能改到判定值
				if(rng.baseGameRNG[view.reelNum] + step + 1 >= stripNum.Length) reelData.nowIconIndex[view.reelNum] = (int)((rng.baseGameRNG[view.reelNum] + step + 1)%(stripNum.Length));  
				else reelData.nowIconIndex[view.reelNum] = (int)(rng.baseGameRNG[view.reelNum]) + step + 1;
		}
	}
	}

	
	/// <summary>
	/// Symbol i sits at row i - 2 and shows strip entry RNG + i - 2, wrapped either way. For
	/// example, with RNG 0 and strip length 30, i = 0 reads entry 28 and i = 1 reads entry 29.
	/// </summary>
	public virtual void initSymbols(){
		symbolAnimators = new Animator[strips.reelYCount + 2];
		symbolViews = new SymbolView[strips.reelYCount + 2];
		UnityEngine.Object symbolPrefab;
		if(state.currentScene == GameScenes.FREE_GAME){
			symbolPrefab = Resources.Load<GameObject>("Prefabs/SlotGame/FreeGameSymbol");
		}
		else{
			symbolPrefab = Resources.Load<GameObject>("Prefabs/SlotGame/Symbol");
		}
		for(int i = 0; i < strips.reelYCount + 2; i++){
			GameObject symbol = Instantiate(symbolPrefab) as GameObject;
			symbol.transform.parent = view.transform;
			symbol.name = this.name + "_" + i;
			symbol.transform.position = new Vector3(view.transform.position.x, view.transform.position.y, 0);
			symbols[i] = symbol;

			animator = symbol.GetComponent<Animator>();
			symbolAnimator = symbol.transform.FindChild("UI").FindChild("symbolIcon").GetComponent<Animator>();
			symbolAnimators[i] = symbols[i].GetComponent<Animator>();
			symbolViews[i] = symbols[i].GetComponent<SymbolView>();
			// The cast to int turns a negative offset into a value below zero so it can be caught
			// before indexing.
			if((int)(rng.baseGameRNG[view.reelNum] + i - 2) < 0){
				// Adding the strip length brings a negative index back into range.
				symbolAnimator.Play("symbol_" + strips.strSymbolID[stripNum[stripNum.Length + rng.baseGameRNG[view.reelNum] + i - 2]], -1);
			}
			else if((int)(rng.baseGameRNG[view.reelNum] + i - 2) >= stripNum.Length){
				symbolAnimator.Play("symbol_" + strips.strSymbolID[stripNum[((rng.baseGameRNG[view.reelNum] + i - 2) % stripNum.Length)]], -1);
			}
			else{
				// The IconNum label gets the strip index only in this in-range case.
				symbol.transform.FindChild("UI").FindChild("IconNum").GetComponent<TextMesh>().text = (rng.baseGameRNG[view.reelNum] + i - 2) + string.Empty;
				symbolAnimator.Play("symbol_" + strips.strSymbolID[stripNum[rng.baseGameRNG[view.reelNum] + i - 2]], -1);
			}
			animator.SetInteger("symbolLocation", i - 2);
			// Speed 0 holds each symbol in its start pose until onSpin sets speed 1.
			animator.speed = 0f;
			animator.Play("startRollingSingleBy" + (i-2), -1);
		}
	}

	protected virtual void playStopAudio(IEvent evt){
		// Here the data is the reel number as a boxed int, not text.
		if((int)evt.data == view.reelNum)
		{
			audios[0].clip = stopAudio;
			audios[0].loop = false;
			audios[0].volume = game.voiceLevel;
			audios[0].Play();
			// Ends true only if every earlier reel has haveC1; reel 0 counts as true.
			bool checkHaveC1 = false;
			//base on reel order
			if(view.reelNum > 0)
			{
				for(byte i = 0; i < view.reelNum; i++)
				{
					if(rng.haveC1[i])
						checkHaveC1 = true;
					else
					{
						checkHaveC1 = false;
						break;
					}
				}
			}
			else
				checkHaveC1 = true;
			
			//play hit audio only when first three reel stop and seat have canine 1
			if(view.reelNum < 3 && checkHaveC1 && rng.haveC1[view.reelNum])
			{
				// In the free game the hit sound plays only while the selected free-spin count is
				// below game.freegameTimesLimit.
				if(
					state.currentScene == GameScenes.BASE_GAME || 
					(state.currentScene == GameScenes.FREE_GAME && 
					 rng.freeSpinTimes[rng.freeSpinTimeSelect]<game.freegameTimesLimit)
				   )
				{
					audios[1].clip = hitAudio;
					audios[1].volume = game.voiceLevel;
					audios[1].Play();
				}
			}
		}
	}
	
	/// <summary>
	/// Applies the current voiceLevel to every audio source on the view.
	/// </summary>
	protected void voiceChange(){
		for(int i = 0; i < audios.Length; i++){
			audios[i].volume = game.voiceLevel;
		}
	}
	
	/// <summary>
	/// Freezes every symbol animator, both through playback speed and the "speed" parameter.
	/// </summary>
	protected void locked(){
		for(int i = 0; i < symbolAnimators.Length; i++){
			symbolAnimators[i].speed = 0F;
			symbolAnimators[i].SetFloat("speed", 0F);
		}
	}
	
	/// <summary>
	/// During recovery, a reel saved mid-roll starts spinning again. A rolling or held reel is
	/// flagged in objs.recoveryReels.
	/// </summary>
	protected void initObjData(){
		if(recoveryState.needRecovery){
			if(recoveryState.currentState == (int)BaseGameState.STARTROLLING){
				onSpin();
				objs.recoveryReels[view.reelNum] = true;
			}
			else if(recoveryState.currentState == (int)BaseGameState.HOLD){
				objs.recoveryReels[view.reelNum] = true;
			}
		}
	}
}
