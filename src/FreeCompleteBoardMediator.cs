/*
 * Shows the end-of-free-game board. When FREE_GAME_COMPLETED arrives, it reveals either the summed
 * free win or a "complete" sprite, plays the board's audio and starts a 3-second coroutine that
 * dispatches RETURN_TO_BASE_GAME. A click on the view can skip that wait. OnRegister caches the
 * child renderers, builds the win sprite from the free game bundle and subscribes. The view's
 * ON_DESTROY event runs OnRemove, which unsubscribes.
 */
using UnityEngine;
using System.Collections;

public class FreeCompleteBoardMediator : CommonMediator
{
	[Inject]
	public FreeCompleteBoardView view{ get; set;}
	
	[Inject]
	public IMathRNG rng{ get; set;}

	protected TextMesh winText;
	protected SpriteRenderer win;
	protected SpriteRenderer complete;
	
	protected SpriteRenderer board;
	
	protected AudioSource audio;
	
	protected BoxCollider2D collider;
	
	protected IEnumerator backToBase;
	
	protected bool canClick = true;
	
	public override void OnRegister()
	{
		audio = view.GetComponent<AudioSource>();
		board = view.GetComponent<SpriteRenderer>();
		collider = view.GetComponent<BoxCollider2D>();
		// Clicks reach nothing until onShowComplete re-enables the collider.
		collider.enabled = false;
		winText = view.transform.FindChild("FreeGameWin").GetComponent<TextMesh>();
		complete = view.transform.FindChild("Complete").GetComponent<SpriteRenderer>();
		win = view.transform.FindChild("Win").GetComponent<SpriteRenderer>();
		Texture2D tex = objs.freeGameBundle.LoadAsset<Texture2D>("free_end_win");
		// Pivot (0,1) anchors the sprite at its top-left corner.
		win.sprite = Sprite.Create(tex, new Rect(0,0, tex.width,tex.height), new Vector2( 0,1));
		tex = null;
		Listen(true);
		
		initObjData();
	}
	
	public override void OnRemove()
	{
		collider = null;
		audio.Stop();
		audio.clip = null;
		audio = null;
		winText = null;
		win = complete = board = null;
		Listen(false);
	}
	
	protected virtual void onShowComplete()
	{
		board.enabled = true;
		// A positive total shows the win sprite with a thousands-separated amount, e.g. 12345
		// becomes "12,345". Zero or less shows the complete sprite instead.
		if(rng.sumFreeWinAmount > 0)
		{
			win.enabled = true;
			winText.text = string.Format("{0:#,0}", rng.sumFreeWinAmount);
		}
		else
		{
			complete.enabled = true;
		}
		
		audio.volume = game.voiceLevel;
		audio.Play();
		
		// The enumerator is kept so onClick can stop this exact coroutine.
		backToBase = delayBackBaseGameMathod();
		view.StartCoroutine(backToBase);
		
		canClick = true;
		collider.enabled = true;
	}
	
	protected IEnumerator delayBackBaseGameMathod()
	{
		yield return new WaitForSeconds(3.0f);
		
		// The return after the delay only happens if the state is still SHOW_WIN_DONE, or FREE_GAME
		// for a free game restored after its last spin; otherwise nothing is dispatched.
		if(state.currentState == GamesEvent.GameStates.SHOW_WIN_DONE || state.currentState == GamesEvent.GameStates.FREE_GAME)
			dispatcher.Dispatch(GamesEvent.GameEvents.RETURN_TO_BASE_GAME, true);
	}
	
	protected virtual void onClick()
	{
		// A click only skips the wait in SHOW_WIN_DONE, so a restored FREE_GAME board returns only
		// by the timer. Stopping the coroutine prevents a second, delayed dispatch, and clearing
		// canClick blocks repeat clicks.
		if(canClick && backToBase != null && state.currentState == GamesEvent.GameStates.SHOW_WIN_DONE)
		{
			canClick = false;
			view.StopCoroutine(backToBase);
			dispatcher.Dispatch(GamesEvent.GameEvents.RETURN_TO_BASE_GAME, true);
		}
	}
	
	/// <summary>
	/// The same method subscribes and unsubscribes, so OnRemove passes false to remove exactly
	/// these three handlers.
	/// </summary>
	protected virtual void Listen(bool IsListen)
	{
		view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove); 
		view.dispatcher.UpdateListener(IsListen, ButtonEvent.ButtonEvents.AUTO_BUTTON_ON_CLICK, onClick); 
		dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.FREE_GAME_COMPLETED, onShowComplete); 
	}
	
	protected virtual void initObjData()
	{
		if(state.currentState == GamesEvent.GameStates.FREE_GAME)
		{
		}
	}
}
