/*
 * Shows the base-game gamble button after a win is shown, if the gamble limits allow it, and hides
 * it on AFTER_TAKE_WIN_OVER. Visibility toggles both renderers and the collider together, so a
 * hidden button also receives no clicks. Clicks come through the view's dispatcher and, in the
 * base game, go out as a pressed StopFifthReel input. The title sprite is loaded from the
 * base-game bundle at registration.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

public class GambleButtonMediator : CommonMediator
{
	protected SpriteRenderer sr;
	protected SpriteRenderer btnTitleSr;
	protected BoxCollider2D boxCollider2D;
	protected AudioSource audio;

	protected GameObject clone;

	[Inject]
	public GambleButtonView view { get; set; }
	
	[Inject(strange.extensions.context.api.ContextKeys.CONTEXT_VIEW)]
	public GameObject contextView { get; set; }

	[Inject]
	public IMathRNG rng { get; set;}

	public override void OnRegister()
	{
		btnTitleSr = view.transform.FindChild ("text").GetComponent<SpriteRenderer> ();
		boxCollider2D = view.GetComponent<BoxCollider2D> ();
		sr = view.GetComponent<SpriteRenderer> ();
		audio = view.GetComponent<AudioSource> ();
		Listen (true);
		initObjData ();
		objs.helpBtn = true;
	}

	public override void OnRemove()
	{
		boxCollider2D = null;
		clone = null;

		btnTitleSr = sr = null; 
		audio.Stop ();
		audio = null;
		Listen (false);
	}

	private void Listen(bool IsListen)
	{
		view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
		view.dispatcher.UpdateListener(IsListen, ButtonEvent.ButtonEvents.BASE_GAME_GAMBLE_BUTTON_ON_CLICK, onClick);
		dispatcher.UpdateListener (IsListen, GamesEvent.GameEvents.START_LISTENER_SHOW_WIN_DONE, showGambleBtn);
		dispatcher.UpdateListener (IsListen, GamesEvent.GameEvents.AFTER_TAKE_WIN_OVER, hideGambleBtn);
	}

	public void showGambleBtn()
	{
		if (state.currentScene == GamesEvent.GameScenes.BASE_GAME) 
		{
			if (state.currentState == GamesEvent.GameStates.SHOW_WIN_LINE || state.currentState == GamesEvent.GameStates.SHOW_WIN_DONE) 
			{
				// All three must hold: no gamble played yet, a positive times limit, and a total
				// win strictly below the limit. For example, a win of 500 with a limit of 500
				// keeps the button hidden.
				if (!game.havePlayGamble && game.gambleMaxTimesLimit > 0 && rng.sumWinAmount < game.gambleWinLimit)
				{
					btnTitleSr.enabled = sr.enabled = true;
					boxCollider2D.enabled = true;
				}
			}		
		}
	}

	public void hideGambleBtn()
	{
		// The chained assignment clears both renderers, and disabling the collider stops
		// OnMouseDown from firing.
		btnTitleSr.enabled = sr.enabled = false;
		boxCollider2D.enabled = false;
	}

	void onClick()
	{
		if(state.currentScene == GamesEvent.GameScenes.BASE_GAME)
		{
			dispatcher.Dispatch (IOButtonEvent.InputButtonEvents.StopFifthReel, IOButtonEvent.ButtonStatus.PRESSED);
		}
	}

	private void playAudio()
	{
		audio.volume = game.voiceLevel;
		audio.Play();
	}

	void initObjData()
	{
		Texture2D tex = objs.baseGameBundle.LoadAsset<Texture2D>("gamble_btn_text");
		btnTitleSr.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
		tex = null;
	}
}
