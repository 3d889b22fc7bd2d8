/*
 * Shows the free-spin counter (spins played and the maximum) on two TextMesh children, with a
 * title sprite built from the free-game bundle. OnRegister creates the sprite, subscribes through
 * Listen, then fills the counters in one of three ways: resuming a saved free game, starting a new
 * free game, or replaying history. OnRemove destroys the sprite it created. When a tween
 * completes, retrigger-done is dispatched, plus the win-done events if there is exactly one win
 * line.
 */
using UnityEngine;
using static GamesEvent;

public class GemFreeTimesTypeJMediato : FreeTimesTypeJMediator
{
	public override void OnRegister ()
	{
		timesText = view.transform.FindChild ("times").GetComponent<TextMesh> ();
		maxTimesText = view.transform.FindChild ("maxTimes").GetComponent<TextMesh> ();
		times = view.GetComponent<SpriteRenderer> ();
        Texture2D tex2d = objs.freeGameBundle.LoadAsset<Texture2D>("free_time_title");
        // The sprite spans the whole texture with its pivot at the centre (0.5, 0.5).
        times.sprite = Sprite.Create(tex2d, new Rect(0, 0, tex2d.width, tex2d.height), new Vector2(0.5f, 0.5f));
        tex2d = null;
        Listen (true);
		initObjData ();
		objs.freeTimes = true;
	}

	public override void OnRemove ()
	{
		timesText = null;
		maxTimesText = null;
		// Sprite.Create in OnRegister made a new Sprite object, so it is destroyed here; the
		// texture is not.
		Object.Destroy(times.sprite);
		times.sprite = null;
		times = null;
		Listen (false);
	}

	protected void tweenOnCompleteCallBack ()
	{
		dispatcher.Dispatch (GameEvents.ADD_RETRIGGER_TIMES_DONE);
		// Only when rng.winLineDatas holds exactly one entry are START_LISTENER_SHOW_WIN_DONE and
		// then SHOW_WIN_LINE_OVER dispatched as well.
		if(rng.winLineDatas.Count == 1)
		{
			dispatcher.Dispatch (GameEvents.START_LISTENER_SHOW_WIN_DONE);
			dispatcher.Dispatch (GameEvents.SHOW_WIN_LINE_OVER);
		}
	}

	protected override void initObjData ()
	{
		if(recoveryState.needRecovery && recoveryState.currentScene == (int)GameScenes.FREE_GAME){
			timesText.text = rng.alreadyPlayFreeTimes.ToString ();
			// The maximum is read from freeSpinTimes at the index given by freeSpinTimeSelect cast
			// to int.
			maxTimesText.text =  rng.freeSpinTimes [(int)rng.freeSpinTimeSelect].ToString ();
			objs.recoveryFreeTimesMsg = true;
		}else if(state.currentState == GameStates.FREE_GAME){
			// A new free game resets the played count to 0 before showing it and starts
			// delayStartFreeGameMathod as a coroutine on the view.
			rng.alreadyPlayFreeTimes = 0;
			timesText.text = rng.alreadyPlayFreeTimes.ToString ();
			maxTimesText.text =  rng.freeSpinTimes [(int)rng.freeSpinTimeSelect].ToString ();
			view.StartCoroutine (delayStartFreeGameMathod());
		}else if(state.currentState == GameStates.HISTORY)
		{
			// History replay shows the recorded current and maximum counts rather than live rng
			// values.
			timesText.text = freeHistory.freeCurrentTimes.ToString ();
			maxTimesText.text =  freeHistory.freeMaxTimes.ToString();
		}
	}
}
