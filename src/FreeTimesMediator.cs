/*
 * Displays the free spin multiplier, the played count and the maximum count. On register, it fills
 * these texts from recovery data, live RNG state or free game history, depending on scene and
 * state. A fresh free game resets the played count and dispatches INTO_FREE_GAME after half a
 * second. PLAY_ONE_FREE_GAME refreshes the played count, and ADD_RETRIGGER_TIMES animates the
 * maximum up before dispatching follow-up events.
 */
using System.Collections;
using UnityEngine;

public class FreeTimesMediator : CommonMediator 
{
	[Inject]
	public FreeTimesView view{ get; set;}
	
	[Inject]
	public IMathRNG rng{ get; set;}
	
	[Inject]
	public IFreeGameHistory freeHistory { get; set; }
	
	[Inject]
	public IRecoveryGameState recoveryState { get; set; }
	
	[Inject]
	public IFreeGameRecovery freeRecovery { get; set; }

	protected TextMesh multiplierText;
	protected TextMesh timesText;
	protected TextMesh maxTimesText;
	
	protected SpriteRenderer times;
	
	public override void OnRegister()
	{
		multiplierText = view.transform.FindChild("multiplier").GetComponent<TextMesh>();
		timesText = view.transform.FindChild("times").GetComponent<TextMesh>();
		maxTimesText = view.transform.FindChild("maxTimes").GetComponent<TextMesh>();
		
		times = view.GetComponent<SpriteRenderer>();
		Texture2D tex = objs.freeGameBundle.LoadAsset<Texture2D>("free_time_title");
		times.sprite = Sprite.Create(tex, new Rect(0,0, tex.width,tex.height), new Vector2( 0.5f,0.5f));
		tex = null;
		
		Listen(true);
		
		initObjData();
		
		objs.freeTimes = true;
	}
	
	public override void OnRemove()
	{
		multiplierText = timesText = maxTimesText = null;
		// The sprite was made with Sprite.Create in OnRegister, so it is destroyed here before the
		// reference is dropped.
		Object.Destroy(times.sprite);
		times.sprite = null;
		times = null;
		Listen(false);
	}
	
	protected void Listen(bool IsListen)
	{
		view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove); 
		dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.PLAY_ONE_FREE_GAME, cutOneTimes); 
		dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ADD_RETRIGGER_TIMES, addRetriggerTimes); 
	}
	
	protected void addRetriggerTimes()
	{
		Hashtable hash = new Hashtable ();
		// Tweens a float from the current spin count to the newly selected maximum. Because speed
		// is given rather than a time, the duration grows with the gap. The update and complete
		// callbacks are method names that iTween resolves on view.gameObject.
		hash.Add ("from", rng.currentFreeSpinTimes);
		hash.Add ("to", rng.freeSpinTimes[rng.freeSpinTimeSelect]);
		hash.Add ("speed",  5);
		hash.Add ("onupdate","tweenOnUpdateCallBack");
		hash.Add ("easetype", iTween.EaseType.linear);
		hash.Add("name","runRetriggerItween");
		hash.Add ("oncomplete", "tweenOnCompleteCallBack");
		iTween.ValueTo(view.gameObject, hash);
	}
	
	protected void tweenOnUpdateCallBack( float x)
	{
		// The float is rounded to a whole number with separators, e.g. 12.6 shows as "13".
		maxTimesText.text = string.Format("{0:#,0}", x);
	}
	
	protected virtual void tweenOnCompleteCallBack()
	{
		dispatcher.Dispatch(GamesEvent.GameEvents.ADD_RETRIGGER_TIMES_DONE);
		dispatcher.Dispatch(GamesEvent.GameEvents.START_LISTENER_SHOW_WIN_DONE);
		// When winLineDatas holds exactly one entry, SHOW_WIN_LINE_OVER is dispatched here as
		// well.
		if(rng.winLineDatas.Count == 1)
		{
			dispatcher.Dispatch(GamesEvent.GameEvents.SHOW_WIN_LINE_OVER);
		}
	}
	
	protected void cutOneTimes()
	{
		timesText.text = rng.alreadyPlayFreeTimes.ToString();
	}
	
	protected virtual void initObjData()
	{
		// Recovery into FREE_GAME restores the saved counts and does not reset the played count or
		// start the bonus again.
		if(recoveryState.needRecovery && recoveryState.currentScene == (int)GamesEvent.GameScenes.FREE_GAME)
		{
			multiplierText.text = rng.freeGameMultipliers[rng.freeGameMultiplierSelect].ToString();
			timesText.text = rng.alreadyPlayFreeTimes.ToString();
			maxTimesText.text = rng.freeSpinTimes[rng.freeSpinTimeSelect].ToString();
			objs.recoveryFreeTimesMsg = true;
		}
		else if(state.currentState == GamesEvent.GameStates.FREE_GAME)
		{
			// A fresh free game starts its played count at zero before the texts show it.
			rng.alreadyPlayFreeTimes = 0;
			multiplierText.text = rng.freeGameMultipliers[rng.freeGameMultiplierSelect].ToString();
			timesText.text = rng.alreadyPlayFreeTimes.ToString();
			maxTimesText.text = rng.freeSpinTimes[rng.freeSpinTimeSelect].ToString();
			view.StartCoroutine(delayStartFreeGameMathod());
		}
		else if(state.currentState == GamesEvent.GameStates.HISTORY)
		{
			// A history replay shows the stored record instead of RNG values. Any other state
			// leaves the texts unchanged.
			multiplierText.text = freeHistory.freeMultiplier.ToString();
			timesText.text = freeHistory.freeCurrentTimes.ToString();
			maxTimesText.text = freeHistory.freeMaxTimes.ToString();
		}
	}
	
	protected IEnumerator delayStartFreeGameMathod()
	{
		// INTO_FREE_GAME follows half a second after the texts are filled.
		yield return new WaitForSeconds(0.5f);
		dispatcher.Dispatch(GamesEvent.GameEvents.INTO_FREE_GAME);
	}
}
