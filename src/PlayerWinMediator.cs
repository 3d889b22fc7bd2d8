/*
 * Counts the displayed win amount up with an iTween value tween named "runWinItween" and plays a
 * looping scoring sound, then an end sound. Events drive it: START_LISTENER_SHOW_WIN_DONE starts
 * the count, CANCEL_SHOW_WIN and CHANGE_TO_GAMBLE jump to the final amount, TAKE_WIN resets the
 * base-game display and LOCK stops the count. In the free game, nowAmount holds the total already
 * shown, so each new count starts there. haveTween records whether the named tween is live, so it
 * is stopped only once.
 */
using UnityEngine;
using static GamesEvent;
using strange.extensions.mediation.impl;

public class PlayerWinMediator : CommonMediator
{
	[Inject]public PlayerWinView view{ get; set;}
	[Inject]public IMathRNG rng{ get; set;}
	[Inject]public IRollWinTime rollTime {get;set;}
	[Inject]public IBaseGameHistory baseHistory{get;set;}
	[Inject]public IFreeGameHistory freeHistory{get;set;}
	[Inject]public IGambleGameHistory gambleHistory{get;set;}
	[Inject]public IRecoveryGameState recoveryState {get;set;}
	[Inject]public IFreeGameRecovery freeRecovery{get;set;}

	private TextMesh win;
	/// <summary>
	/// Free-game total already on screen. It is set by initObjData, jumpToEnd and tween completion,
	/// and it is the starting point of the next free-game count.
	/// </summary>
	private double nowAmount = 0;
	private AudioSource audio;
	private AudioClip scoring;
	private AudioClip scoringEnd;
	private bool haveTween = false;
	private SpriteRenderer titleSr;

	public override void OnRegister()
	{
		// Only the base game uses the base clips. Every other scene, gamble included, loads the
		// free-game clips.
		if(state.currentScene == GameScenes.BASE_GAME){
			scoring = Resources.Load<AudioClip>("Music/basegame/base_scoring");
			scoringEnd = Resources.Load<AudioClip> ("Music/basegame/base_scoring_end");
		}else{
			scoring = Resources.Load<AudioClip>("Music/freegame/free_scoring");
			scoringEnd = Resources.Load<AudioClip> ("Music/freegame/free_scoring_end");
		}

		titleSr = view.GetComponent<SpriteRenderer> ();
		win = view.transform.FindChild("txt").GetComponent<TextMesh>();
		audio = view.GetComponent<AudioSource>();
		Listen (true);
		initObjData ();
		objs.playerWin = true;
	}

	public override void OnRemove()
	{
		scoring = null;
		scoringEnd = null;
		audio.Stop();
		audio = null;
		titleSr.sprite = null;
		titleSr = null;
		if(haveTween){
			haveTween = false;
			iTween.StopByName("runWinItween");
		}
		win = null;
		Listen (false);
	}

	private void Listen(bool IsListen){
		// ON_DESTROY arrives on the view's own dispatcher, while all other events come from the
		// shared dispatcher.
		view.dispatcher.UpdateListener(IsListen,GameEvents.ON_DESTROY,OnRemove);
		dispatcher.UpdateListener(IsListen,GameEvents.START_LISTENER_SHOW_WIN_DONE,showLinesWin);
		dispatcher.UpdateListener(IsListen,GameEvents.CANCEL_SHOW_WIN,jumpToEnd);
		dispatcher.UpdateListener(IsListen,GameEvents.TAKE_WIN,clearWin);
		dispatcher.UpdateListener(IsListen,GameEvents.CHANGE_TO_GAMBLE,jumpToEnd);
		dispatcher.UpdateListener(IsListen,GameEvents.LOCK,locked);

		dispatcher.UpdateListener(IsListen, ButtonEvent.ButtonEvents.CHANG_VOICE, voiceChange);
	}


	public void showLinesWin()
	{
		System.Collections.Hashtable hash = new System.Collections.Hashtable();
		if(state.currentScene == GameScenes.BASE_GAME){
			hash.Add("from",0);
			// The base game always counts from 0, up to the gamble total when it is nonzero and
			// otherwise up to sumWinAmount.
			if(rng.sumGambleAmount == 0)
			{
				hash.Add("to",rng.sumWinAmount);
				hash.Add("time",rollTime.getRollingTimeByWinAmount(rng.sumWinAmount));
			}else{
				hash.Add("to",rng.sumGambleAmount);
				hash.Add("time",rollTime.getRollingTimeByWinAmount(rng.sumGambleAmount));
			}
		}else{
			hash.Add("from",nowAmount);
			hash.Add("to",rng.sumFreeWinAmount);
			// The duration covers only the increment: counting from 1,000 to 1,500 asks
			// getRollingTimeByWinAmount for 500.
			hash.Add("time",rollTime.getRollingTimeByWinAmount(rng.sumFreeWinAmount - nowAmount));
		}

		// iTween calls these callbacks by method name on the tweened object, so renaming
		// tweenOnUpdateCallBack or tweenOnCompleteCallBack silently stops them from being called.
		hash.Add("onupdate","tweenOnUpdateCallBack");

		hash.Add("easetype",iTween.EaseType.linear);

		// OnRemove, jumpToEnd and locked use this name to stop the tween.
		hash.Add("name","runWinItween");
		hash.Add("oncomplete","tweenOnCompleteCallBack");
		iTween.ValueTo(view.gameObject,hash);
		haveTween = true;
		// The looping scoring sound only plays while no big win is on.
		if(state.bigwinState == BigwinStates.BIG_WIN_OFF)
		{
			audio.clip = scoring;
			audio.loop = true;
			audio.volume = game.voiceLevel;
			audio.Play();
		}
	}

	private void jumpToEnd()
	{
		if(haveTween){
			haveTween = false;
			iTween.StopByName("runWinItween");
		}
		if(state.currentScene == GameScenes.BASE_GAME){
			// The base game shows the gamble total only when a gamble was played and that total is
			// nonzero.
			if(game.havePlayGamble)
			{
				if(rng.sumGambleAmount == 0)
				{
					win.text = string.Format("{0:#,0}",rng.sumWinAmount);
				}else{
					win.text = string.Format("{0:#,0}", rng.sumGambleAmount);
				}
			}else{
				win.text = string.Format("{0:#,0}",rng.sumWinAmount);
			}
		}else if(state.currentScene == GameScenes.GAMBLE){
			win.text = string.Format("{0:#,0}",rng.sumWinAmount);
		}else{
			// Recording the shown total keeps the next free-game count from starting below it.
			nowAmount = rng.sumFreeWinAmount;
			win.text = string.Format("{0:#,0}",rng.sumFreeWinAmount);
		}
		if(state.bigwinState == BigwinStates.BIG_WIN_OFF)
		{
			audio.clip = scoringEnd;
			audio.loop = false;
			audio.volume = game.voiceLevel;
			audio.Play();
		}
	}

	private void clearWin()
	{
		if(state.currentScene == GameScenes.BASE_GAME){
			win.text = "0";
		}
	}

	private void tweenOnUpdateCallBack(float x)
	{
		// "{0:#,0}" groups thousands and drops decimals with rounding: 12345.6 shows as "12,346"
		// under an en-US culture.
		win.text = string.Format("{0:#,0}",x);
	}
	/// <summary>
	/// Unlike jumpToEnd, this plays the end sound whatever the big-win state is, after dispatching
	/// SHOW_WIN_CREDIT_OVER.
	/// </summary>
	private void tweenOnCompleteCallBack()
	{
		haveTween = false;
		dispatcher.Dispatch(GameEvents.SHOW_WIN_CREDIT_OVER);
		if(state.currentScene == GameScenes.FREE_GAME){
			nowAmount = rng.sumFreeWinAmount;
		}
		audio.clip = scoringEnd;
		audio.loop = false;
		audio.volume = game.voiceLevel;
		audio.Play();
	}

	private void initObjData()
	{
		Texture2D tex2d = null;
		// Resuming picks the title texture and the amount from the saved scene; any scene other
		// than free or base falls to the gamble bundle and inGambleSumWinAmount.
		if (recoveryState.needRecovery) {
			if(state.currentScene == GameScenes.FREE_GAME){
				nowAmount = rng.sumFreeWinAmount;
				win.text = string.Format("{0:#,0}",rng.sumFreeWinAmount);
				tex2d = objs.freeGameBundle.LoadAsset<Texture2D>("free_win");
			}else if(state.currentScene == GameScenes.BASE_GAME)
			{
				tex2d = objs.baseGameBundle.LoadAsset<Texture2D>("base_win");
				win.text = string.Format("{0:#,0}",rng.sumWinAmount);
			}else{
				tex2d = objs.gambleBundle.LoadAsset<Texture2D>("gamble_win");
				win.text = string.Format("{0:#,0}",rng.inGambleSumWinAmount);
            }
            objs.recoveryWin = true;
            
		}else{
			if(state.currentScene == GameScenes.BASE_GAME)
			{
				win.text = string.Format("{0:#,0}",rng.sumWinAmount);
				tex2d = objs.baseGameBundle.LoadAsset<Texture2D>("base_win");
			}else if(state.currentState == GameStates.FREE_GAME)
			{
				win.text = string.Format("{0:#,0}",rng.sumFreeWinAmount);
				tex2d = objs.freeGameBundle.LoadAsset<Texture2D>("free_win");
				nowAmount = rng.sumFreeWinAmount;
			}else if(state.currentScene == GameScenes.GAMBLE)
			{
				win.text = string.Format("{0:#,0}",rng.sumWinAmount);
			}
		}
		// The title sprite is replaced only when a texture was loaded.
		if (tex2d != null) {
			titleSr.sprite = Sprite.Create(tex2d,new Rect(0,0,tex2d.width,tex2d.height), new Vector2(0.5f,0.5f));
		}
		tex2d = null;
	}

	/// <summary>
	/// Applies a changed game.voiceLevel to whatever clip is currently playing.
	/// </summary>
	protected void voiceChange ()
	{
		audio.volume = game.voiceLevel;
	}

	/// <summary>
	/// Stops the count and the sound without writing the final amount, so the text keeps whatever
	/// value it had reached.
	/// </summary>
	private void locked ()
	{
		if (haveTween) {
			haveTween = false;
			iTween.StopByName ("runWinItween");
		}
		audio.Stop ();
	}
}
