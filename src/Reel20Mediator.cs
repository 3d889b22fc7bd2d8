/*
 * Runs one reel column as three animated symbol objects whose stop position comes from
 * rng.baseGameRNG. The strip and the hit sounds are chosen by reelNum modulo 5, so reels 2, 7, 12
 * and 17 share column 2's strip and load the hit sounds. onSpin arms every symbol animator and
 * clears callStoped. setReelStopValue, setReelStopValueBySlow and onGetRngStopAllReel mark symbols
 * stopped so later stop calls skip them, and the first two also record stopIndex and nowIconIndex
 * in reelData. playStopAudio plays the stop or lock sound and, in the base game, a hit sound
 * chosen by a count of column-2 reels flagged in rng.haveC1.
 */
using UnityEngine;
using strange.extensions.dispatcher.eventdispatcher.api;
using GameWebSocketServer;

public class Reel20Mediator : ReelMediatorV4
{

    protected AudioClip[] hitAudios;
    protected AudioClip lockClip;

    /// <summary>
    /// ビュ初期化、データを初期化
    /// </summary>
    public override void OnRegister()
    {
        // Three symbol objects per reel; initSymbols fills this array, so it must be allocated
        // first.
        symbols = new GameObject[3];
        hitAudios = new AudioClip[4];
        stopAudio = Resources.Load<AudioClip>("Music/basegame/SpinStop" + view.reelNum);
        lockClip = Resources.Load<AudioClip>("Music/freegame/lock_reel");
        // Only reels whose number modulo 5 is 2 load the four hit sounds; the others keep null
        // entries.
        if (view.reelNum % 5 == 2)
        {
            for (byte i = 0; i < 4; i++)
            {
                hitAudios[i] = Resources.Load<AudioClip>("Music/basegame/hitReel" + i);
            }
        }
        audios = view.GetComponents<AudioSource>();
        Listen(true);
        if (state.currentScene == GamesEvent.GameScenes.FREE_GAME)
        {
            // The strip lookup uses reelNum modulo 5, e.g. reel 7 uses column 2's strip.
            stripNum = strips.getFreeGameStripByReelNum(view.reelNum % 5);
        }
        else
        {
            stripNum = strips.getBaseGameStripByReelNum(view.reelNum % 5);
        }
        // Starts the shown position at the strip's last index.
        reelData.nowIconIndex[view.reelNum] = stripNum.Length - 1;
        // Needs the symbols array and stripNum to be set above.
        initSymbols();
        rngPlus = strips.reelYCount;
        // One flag per symbol, true once that symbol has been told to stop.
        callStoped = new bool[3];
        initObjData();
        // Marks that a reel mediator is registered; OnRemove clears it.
        objs.reel = true;
    }

    public override void OnRemove()
    {
        animator = symbolAnimator = null;
        callStoped = null;
        stripNum = null;
        lockClip = null;
        for (int i = 0; i < symbols.Length; i++)
        {
            symbols[i] = null;
        }
        symbols = null;
        for (int j = 0; j < symbolAnimators.Length; j++)
        {
            symbolAnimators[j] = null;
            symbolViews[j] = null;
        }
        symbolAnimators = null;
        symbolViews = null;
        symbolAnimator = null;
        for (int k = 0; k < hitAudios.Length; k++)
        {
            hitAudios[k] = null;
        }
        hitAudios = null;
        for (int a = 0; a < audios.Length; a++)
        {
            // Each source is stopped before its clip and reference are dropped.
            audios[a].Stop();
            audios[a].clip = null;
            audios[a] = null;
        }
        audios = null;
        stopAudio = null;
        hitAudio = null;
        Listen(false);
        objs.reel = false;
    }
    /// <summary>
    /// リストするメソッド:スピンを始まる
    /// </summary>
    /// GamesEvent.GameEvents.SPIN
    public override void onSpin()
    {
        for (int i = 0; i < 3; i++)
        {
            // Each symbol starts from the roll state that matches its location, e.g. location -2
            // plays startRollingSingleBy-2.
            symbolAnimators[i].Play("startRollingSingleBy" + symbolAnimators[i].GetInteger("symbolLocation"), -1);
            symbolAnimators[i].SetBool("rolling", true);
            symbolAnimators[i].SetBool("wantStop", false);
            symbolAnimators[i].SetBool("slow", false);
            // Cleared so the stop methods act on this spin.
            callStoped[i] = false;
            symbolAnimators[i].speed = 1;
            symbolAnimators[i].SetFloat("speed", 1);
        }
        // The shared stop counter in rng is reset for the new spin.
        rng.reelStopedCount = 0;
        allReelStop = false;
    }

    /// <summary>
    /// リストするメソッド：リスル終わった
    /// </summary>
    /// ReelEvent.ReelEvents.ON_REEL_IS_STOPED
    public override void onAllReelStoped(IEvent evt)
    {
        allReelStop = true;
        for (int i = 0; i < 3; i++)
        {
            symbolAnimators[i].SetBool("rolling", false);
            symbolAnimators[i].SetBool("wantStop", false);
            // -99 clears any pending stop target.
            symbolAnimators[i].SetInteger("stopTo", -99);
            symbolAnimators[i].SetFloat("speed", 0.4f);
        }
    }

    public override void onGetRngStopAllReel()
    {
        for (int i = 0; i < 3; i++)
        {
            // Symbols that are no longer rolling are left alone.
            if (!symbolAnimators[i].GetBool("rolling"))
            {
                continue;
            }
            // Each branch maps the current roll or stop state to a stop state plus the icon offset
            // passed to allStopChangeIcon, e.g. a symbol in SymbolRolling0to1 jumps to
            // stopRollingBy-2 with offset -1.
            if (symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("SymbolRolling-1to0") || symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("startRollingSingleBy-1"))
            {
                symbolAnimators[i].PlayInFixedTime("stopRollingBy0", -1);
                symbolViews[i].allStopChangeIcon(-2);
            }
            else if (symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("SymbolRolling0to1") || symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("startRollingSingleBy3"))
            {
                symbolAnimators[i].PlayInFixedTime("stopRollingBy-2", -1);
                symbolViews[i].allStopChangeIcon(-1);
            }
            else if (symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("SymbolRolling-2to-1") || symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("startRollingSingleBy-2"))
            {
                // Left untouched when it is already stopping toward -2.
                if (symbolAnimators[i].GetBool("wantStop") && symbolAnimators[i].GetInteger("stopTo") == -2)
                {
                }
                else
                {
                    symbolAnimators[i].PlayInFixedTime("stopRollingBy-1", -1);
                    symbolViews[i].allStopChangeIcon(0);
                }
            }
            else if (symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("stopRollingBy-1"))
            {
                symbolAnimators[i].PlayInFixedTime("stopRollingBy0", -1);
                symbolViews[i].allStopChangeIcon(-2);
            }
            else if (symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("stopRollingBy0"))
            {
                symbolAnimators[i].PlayInFixedTime("stopRollingBy-2", -1);
                symbolViews[i].allStopChangeIcon(-1);
            }
            else if (symbolAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("stopRollingBy-2"))
            {
                symbolAnimators[i].PlayInFixedTime("stopRollingBy-1", -1);
                symbolViews[i].allStopChangeIcon(0);
            }
            // Set for every rolling symbol, including ones in states no branch matched, so later
            // stop calls skip them.
            callStoped[i] = true;
        }
    }

    protected override void setReelStopValueBySlow()
    {
        bool haveC1 = false;
        // Stop index used unless symbol id 1 is found in both windows checked below.
        byte c1Index = 14;//WhiteSymbol1
        for (int i = 0; i < 3; i++)
        {
            // Checks the three strip entries from the current position for symbol id 1.
            if (stripNum[(reelData.nowIconIndex[view.reelNum] + i) % stripNum.Length] == 1)
            {

                haveC1 = true;
                break;
            }
        }
        if (haveC1 == true)
        {
            for (int i = 0; i < 3; i++)
            {
                // Only then are the three entries at the target position checked; a match there
                // moves the stop index to 18.
                if (stripNum[(rng.baseGameRNG[view.reelNum] + i) % stripNum.Length] == 1)
                {

                    c1Index = 18;//WhiteSymbol5
                    break;
                }
            }
        }
        for (int i = 0; i < 3; i++)
        {
            if (!callStoped[i])
            {
                symbolAnimators[i].SetBool("wantStop", true);
                symbolAnimators[i].SetBool("slow", true);
                callStoped[i] = true;
                // Each unstopped symbol writes the same reel-wide values.
                reelData.stopIndex[view.reelNum] = c1Index;
                // Both branches give the sum modulo the strip length, e.g. target 50, index 14 and
                // length 60 give 65, so nowIconIndex becomes 5.
                if (rng.baseGameRNG[view.reelNum] + c1Index + 1 >= stripNum.Length)
                {
                    reelData.nowIconIndex[view.reelNum] = (int)((rng.baseGameRNG[view.reelNum] + c1Index + 1) % stripNum.Length);
                }
                else
                {
                    reelData.nowIconIndex[view.reelNum] = (int)(rng.baseGameRNG[view.reelNum] + c1Index + 1);
                }
            }
        }
    }

    protected override void setReelStopValue()
    {
        for (int i = 0; i < 3; i++)
        {
            if (!callStoped[i])
            {
                symbolAnimators[i].SetBool("wantStop", true);
                callStoped[i] = true;
                // E.g. 3 rows give a stop index of 2.
                reelData.stopIndex[view.reelNum] = strips.reelYCount - 1;
                // Wraps target plus row count, e.g. target 58, 3 rows and length 60 give 61, so
                // nowIconIndex becomes 1.
                if (rng.baseGameRNG[view.reelNum] + strips.reelYCount >= stripNum.Length)
                {
                    reelData.nowIconIndex[view.reelNum] = (int)((rng.baseGameRNG[view.reelNum] + strips.reelYCount) % stripNum.Length);
                }
                else
                {
                    reelData.nowIconIndex[view.reelNum] = (int)(rng.baseGameRNG[view.reelNum] + strips.reelYCount);
                }
            }
        }
    }

    public override void initSymbols()
    {
        symbolAnimators = new Animator[3];
        symbolViews = new SymbolView[3];
        Object symbolPrefab;
        // Free games use a separate symbol prefab.
        if (state.currentScene == GamesEvent.GameScenes.FREE_GAME)
        {
            symbolPrefab = Resources.Load<GameObject>("Prefabs/SlotGame/FreeGameSymbol");
        }
        else
        {
            symbolPrefab = Resources.Load<GameObject>("Prefabs/SlotGame/Symbol");
        }
        for (int i = 0; i < 3; i++)
        {
            GameObject symbol = Instantiate(symbolPrefab) as GameObject;
            symbol.transform.parent = view.transform;
            symbol.name = name + "_" + i;
            symbol.transform.position = new Vector3(view.transform.position.x, view.transform.position.y, 0);
            symbols[i] = symbol;
            animator = symbol.GetComponent<Animator>();
            // symbolAnimator is the icon's animator; animator and symbolAnimators[i] are the same
            // component on the symbol root, so after the loop both fields hold the last symbol's
            // animators.
            symbolAnimator = animator.gameObject.transform.FindChild("UI").FindChild("symbolIcon").GetComponent<Animator>();
            symbolAnimators[i] = symbols[i].GetComponent<Animator>();
            symbolViews[i] = symbols[i].GetComponent<SymbolView>();
            // Symbol i sits at strip offset i - 2 from the target; a negative index wraps by
            // adding the strip length, e.g. target 0 and i 0 read entry length - 2.
            if (rng.baseGameRNG[view.reelNum] + i - 2 < 0)
            {
                symbolAnimator.Play("symbol_" + strips.strSymbolID[stripNum[stripNum.Length + rng.baseGameRNG[view.reelNum] + i - 2]], -1);
            }
            else if (rng.baseGameRNG[view.reelNum] + i - 2 >= stripNum.Length)
            {
                symbolAnimator.Play("symbol_" + strips.strSymbolID[stripNum[(rng.baseGameRNG[view.reelNum] + i - 2) % stripNum.Length]], -1);
            }
            else
            {
                // The icon number text is written only when the index needed no wrapping.
                symbol.transform.FindChild("UI").FindChild("IconNum").GetComponent<TextMesh>().text = (rng.baseGameRNG[view.reelNum] + i - 2) + string.Empty;
                symbolAnimator.Play("symbol_" + strips.strSymbolID[stripNum[rng.baseGameRNG[view.reelNum] + i - 2]], -1);
            }
            animator.SetInteger("symbolLocation", i - 2);
            // Speed 0 freezes each symbol until onSpin sets it back to 1.
            animator.speed = 0;
            animator.Play("startRollingSingleBy" + (i - 2), -1);
        }
    }

    protected override void playStopAudio(IEvent evt)
    {
        if ((int)evt.data == view.reelNum)
        {
            // In free games, a strip entry of 0 at the target plays the lock sound instead of the
            // stop sound.
            if (state.currentScene == GamesEvent.GameScenes.FREE_GAME && stripNum[rng.baseGameRNG[view.reelNum]] == 0)
            {
				audios[0].clip = lockClip;
            }
            else
            {
                audios[0].clip = stopAudio;
            }
            audios[0].loop = false;
            audios[0].volume = game.voiceLevel;
            audios[0].Play();
            bool haveC1 = false;
            byte c1index = 0;
            // Walks reels 2, 7, 12 and 17 in order, counting consecutive ones flagged in haveC1
            // and stopping at this reel or at the first unflagged one; e.g. with reels 2 and 7
            // flagged and this reel 7, c1index is 2 and hitAudios[1] plays.
            for (byte i = 2; i < 20; i += 5)
            {
                if (rng.haveC1[i])
                {
                    haveC1 = true;
                    c1index++;
                    if (i == view.reelNum)
                    {
                        break;
                    }
                }
                else
                {
                    haveC1 = false;
                    break;
                }
            }
            if (view.reelNum > 1)
            {
                // A c1index of 1 also passes when the run broke right after the first reel, which
                // then plays hitAudios[0].
                if (haveC1 || c1index == 1)
                {
                    if (rng.haveC1[view.reelNum] && state.currentScene == GamesEvent.GameScenes.BASE_GAME)
                    {
                        audios[1].clip = hitAudios[c1index - 1];
                        audios[1].volume = game.voiceLevel;
                        audios[1].Play();

                    }
                }
            }
        }
    }

    protected void locked()
    {
        for (int i = 0; i < 3; i++)
        {
            // Freezes both the playback speed and the animator's speed parameter.
            symbolAnimators[i].speed = 0;
            symbolAnimators[i].SetFloat("speed", 0);
        }
    }
}
