/*
 * Drives one reel's symbol slots through their Animator states so the reel stops on its RNG
 * result. initSymbols creates reelYCount+2 slots, each placed at a strip offset from -2 upward
 * relative to the base-game RNG position and frozen at speed 0. The two stop-value methods set the
 * wantStop flag (and slow, for the slow variant) on each slot not yet marked in callStoped, and
 * move reelData.nowIconIndex past the RNG result. onGetRngStopAllReel instead forces every
 * still-rolling slot straight into a stop animation and marks it in callStoped, so the stop-value
 * methods then skip it.
 */
using System;
using UnityEngine;
///<summary>
///class of a reel mediator, control the rolling and stop of the reel symbols
///</summary>
public class Reel54Mediator:ReelMediatorV4 {
	///<summary>
	///constructer of reel 54
	///</summary>
	public Reel54Mediator():base(){}

	///<summary>
	///override method of StopAllReel
	///</summary>
	public override void onGetRngStopAllReel(){
		// Each branch sends the slot to the stop state one position further on, wrapping from 3
		// back to -2. For example, SymbolRolling0to1 goes to stopRollingBy1, and stopRollingBy3
		// goes on to stopRollingBy-2.
		for (int i=0;i<strips.reelYCount+2;i++){
			// Slots that are no longer rolling are left alone and are not marked in callStoped.
			if (!symbolAnimators[i].GetBool("rolling")){
				continue;
			}
			// The value passed to allStopChangeIcon is one position past the stop target, with 3
			// wrapping to -2. So stopRollingBy0 pairs with 1 and stopRollingBy3 pairs with -2.
			if (symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("SymbolRolling-1to0") 
			    || symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("startRollingSingleBy-1")){
				//display symbol stoped
				symbolAnimators[i].PlayInFixedTime("stopRollingBy0",-1);
				symbolViews[i].allStopChangeIcon(1);
			} else if (symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("SymbolRolling0to1") 
			           || symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("startRollingSingleBy0")){
				//display symbol stoped
				symbolAnimators[i].PlayInFixedTime("stopRollingBy1",-1);
				symbolViews[i].allStopChangeIcon(2);
			} else if (symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("SymbolRolling1to2") 
			           || symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("startRollingSingleBy1")){
				//display symbol stoped
				symbolAnimators[i].Play("stopRollingBy2",-1);
				symbolViews[i].allStopChangeIcon(3);
			} else if (symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("SymbolRolling2to3") 
			           || symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("startRollingSingleBy2")){
				//display symbol stoped
				symbolAnimators[i].PlayInFixedTime("stopRollingBy3",-1);
				symbolViews[i].allStopChangeIcon(-2);
			} else if (symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("SymbolRolling3to4") 
			           || symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("startRollingSingleBy3")){
				//display symbol stoped
				symbolAnimators[i].PlayInFixedTime("stopRollingBy-2",-1);
				symbolViews[i].allStopChangeIcon(-1);
			} else if (symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("SymbolRolling-2to-1") 
			           || symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("startRollingSingleBy-2")){	
				//keep playing slow motion
				if (!(symbolAnimators[i].GetBool("wantStop") && symbolAnimators[i].GetInteger("stopTo")==-2)){
					//display symbol stoped
					symbolAnimators[i].PlayInFixedTime("stopRollingBy-1",-1);
					symbolViews[i].allStopChangeIcon(0);
				}
			} else if (symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("stopRollingBy-1")){
				//once again loop
				symbolAnimators[i].PlayInFixedTime("stopRollingBy0",-1);
				symbolViews[i].allStopChangeIcon(1);
			} else if (symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("stopRollingBy0")){
				//once again loop
				symbolAnimators[i].PlayInFixedTime("stopRollingBy1",-1);
				symbolViews[i].allStopChangeIcon(2);
			} else if (symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("stopRollingBy1")){
				//once again loop
				symbolAnimators[i].PlayInFixedTime("stopRollingBy2",-1);
				symbolViews[i].allStopChangeIcon(3);
			} else if (symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("stopRollingBy2")){
				//once again loop
				symbolAnimators[i].PlayInFixedTime("stopRollingBy3",-1);
				symbolViews[i].allStopChangeIcon(-2);
			} else if (symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("stopRollingBy3")){
				//once again loop
				symbolAnimators[i].PlayInFixedTime("stopRollingBy-2",-1);
				symbolViews[i].allStopChangeIcon(-1);
			} else if (symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("stopRollingBy-2")){
				//once again loop
				symbolAnimators[i].PlayInFixedTime("stopRollingBy-1",-1);
				symbolViews[i].allStopChangeIcon(0);
			}
			// This is set for every rolling slot, even one whose state matched no branch.
			callStoped[i]=true;
		}
	}

	///<summary>
	///override method of setReelStopValueBySlow
	///</summary>
	protected override void setReelStopValueBySlow(){
        bool haveC1 = false;
        // The stop offset is 14 by default. It becomes 18 only when both the current window and
        // the target window contain strip symbol 1.
        byte stopPos = 14;
        for (int i = 0; i < strips.reelYCount + 2; i++)
        {
            // Scans the reelYCount+2 strip entries from the shown index for symbol id 1, wrapping
            // around the strip with the modulo.
            if (stripNum[(reelData.nowIconIndex[view.reelNum] + i) % stripNum.Length] == 1)
            {
                haveC1 = true;
                break;
            }
        }
        if (haveC1)
        {
            for (int i = 0; i < strips.reelYCount + 2; i++)
            {
                // Runs the same scan over the window that starts at the RNG stop position.
                if (stripNum[(rng.baseGameRNG[view.reelNum] + i) % stripNum.Length] == 1)
                {
                    stopPos = 18;
                    break;
                }
            }
        }
		// Every unstopped slot writes the same stopIndex and nowIconIndex, so these values depend
		// only on stopPos and the RNG.
		for (int i=0;i<strips.reelYCount+2;i++){
			if (!callStoped[i]){
				symbolAnimators[i].SetBool("wantStop",true);
				symbolAnimators[i].SetBool("slow",true);
				callStoped[i]=true;
				reelData.stopIndex[view.reelNum]=stopPos;
				// Wraps rng+stopPos+1 around the strip. For example, with strip length 50, RNG 40
				// and stopPos 14, the sum is 55, which is stored as 5.
				if (rng.baseGameRNG[view.reelNum]+stopPos+1>=stripNum.Length){
					reelData.nowIconIndex[view.reelNum]=(int)((rng.baseGameRNG[view.reelNum]+stopPos+1)%stripNum.Length);
				}else{
					reelData.nowIconIndex[view.reelNum]=(int)(rng.baseGameRNG[view.reelNum]+stopPos+1);
				}
			}
		}
	}

	///<summary>
	///override method of setReelStopValue
	///</summary>
	protected override void setReelStopValue(){
		for (int i=0;i<strips.reelYCount+2;i++){
			if (callStoped[i]){
				continue;
			}
			symbolAnimators[i].SetBool("wantStop",true);
			callStoped[i]=true;
			// Stored as a byte holding the last visible row index.
			reelData.stopIndex[view.reelNum]=(byte)(strips.reelYCount-1);
			// The next shown index is RNG plus reelYCount, wrapped. For example, with reelYCount
			// 4, RNG 48 and strip length 50, the sum is 52, which is stored as 2.
			if (rng.baseGameRNG[view.reelNum]+(strips.reelYCount)>=stripNum.Length){
				reelData.nowIconIndex[view.reelNum]=(int)((rng.baseGameRNG[view.reelNum]+(strips.reelYCount))%stripNum.Length);
			} else {
				reelData.nowIconIndex[view.reelNum]=(int)(rng.baseGameRNG[view.reelNum]+(strips.reelYCount));
			}
		}
	}
    
	///<summary>
	///override method of initSymbols ,the symbol index of this method is different from other class
	///</summary>
	public override void initSymbols(){
		// These two slots beyond the visible rows give slot i the strip offset i-2.
		symbolAnimators=new Animator[strips.reelYCount+2];
		symbolViews=new SymbolView[strips.reelYCount+2];
		UnityEngine.Object symbolPrefab;		
		// The free-game scene loads its own symbol prefab; any other scene uses the base one.
		if (state.currentScene == GamesEvent.GameScenes.FREE_GAME)
		{
			symbolPrefab=Resources.Load<GameObject>("Prefabs/SlotGame/FreeGameSymbol");
		}else{
			symbolPrefab=Resources.Load<GameObject>("Prefabs/SlotGame/Symbol");
		}
		for (int i=0;i<strips.reelYCount+2;i++) {
			GameObject symbol=UnityEngine.Object.Instantiate (symbolPrefab) as GameObject; 
			symbol.transform.parent=view.transform;
			symbol.name=this.name+"_"+i;
			symbol.transform.position=new  Vector3(view.transform.position.x,view.transform.position.y,0);
			symbols[i]=symbol; 
			// animator and symbolAnimator are fields overwritten on each pass, so after the loop
			// they refer to the last slot's objects.
			animator=symbol.GetComponent<Animator>();
			symbolAnimator=animator.gameObject.transform.FindChild("UI").FindChild("symbolIcon").GetComponent<Animator>();
			symbolAnimators[i]=symbols[i].GetComponent<Animator>();
			symbolViews[i]=symbols[i].GetComponent<SymbolView>();
			// Negative offsets wrap by adding the strip length, so with RNG 0, slot 0 reads entry
			// length-2. Offsets past the end wrap by modulo.
			if (rng.baseGameRNG[view.reelNum]+i-2<0){
				symbolAnimator.Play("symbol_"+strips.strSymbolID[stripNum[(stripNum.Length)+rng.baseGameRNG[view.reelNum]+i-2]],-1);
			}else if (rng.baseGameRNG[view.reelNum]+i-2 >= stripNum.Length){
				symbolAnimator.Play("symbol_"+strips.strSymbolID[stripNum[(rng.baseGameRNG[view.reelNum]+i-2)%stripNum.Length]],-1);
			}else{
				// Only the in-range case writes the strip index into the IconNum text.
				symbol.transform.FindChild("UI").FindChild("IconNum").GetComponent<TextMesh>().text=(rng.baseGameRNG[view.reelNum]+i-2)+string.Empty;
				symbolAnimator.Play("symbol_"+strips.strSymbolID[stripNum[rng.baseGameRNG[view.reelNum]+i-2]],-1);
			}
			animator.SetInteger("symbolLocation",i-2);
			// At speed 0 each slot stays frozen in its startRollingSingleBy state for its offset.
			animator.speed=0;
			animator.Play("startRollingSingleBy"+(i-2),-1);
		}
	}
}
