/*
 * Controls the button that starts a gamble round. A click, or a PRESSED StopFifthReel while the
 * collider is enabled, hides the button and its label, dispatches START_PLAY_GAMBLE and plays the
 * click sound. POKER_OPENED shows the button again only after a win, while the loop flag is set,
 * rounds remain and the gamble sum is below the win limit. initData sets the starting visibility
 * from recovery data or the game state, and LOCK disables input.
 */
using static GamesEvent;
using static ButtonEvent;
using static IOButtonEvent;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;
using System.Collections;

public class StartGambleMediator : CommonMediator
{
	[Inject]
	public StartGambleView view { get; set; }
	[Inject]
	public IMathRNG rng { get; set; }
	private SpriteRenderer btnSprite;
	private SpriteRenderer sprite;
	private BoxCollider2D collider;
	private AudioSource audio;
	private AudioClip clickAudio;
	private int index;
	private bool needLoop;
	[Inject]
	public IRecoveryGameState recoveryState { get; set; }
	[Inject]
	public IGambleRecovery gambleRecovery { get; set; }

	public override void OnRegister ()
	{
		btnSprite = view.GetComponent<SpriteRenderer> ();
		// The child named "text" holds the label sprite, which is separate from the button
		// background in btnSprite.
		sprite = view.transform.FindChild ("text").GetComponent<SpriteRenderer> ();
		audio = view.GetComponent<AudioSource>();
		clickAudio = Resources.Load<AudioClip>("Music/gamble/click");
		audio.clip = clickAudio;
		collider = view.GetComponent<BoxCollider2D> ();

		sprite.enabled = true;
		collider.enabled = true;

		Listen (true);
		initData ();
	}

	public override void OnRemove ()
	{
		btnSprite = null;
		sprite = null;
		needLoop = false;
		audio.Stop();
		audio.clip = null;
		audio = null;
		clickAudio = null;
		collider = null;
		Listen (false);
	}

	private void Listen (bool IsListen)
	{
		view.dispatcher.UpdateListener (IsListen, GameEvents.ON_DESTROY, OnRemove);
		view.dispatcher.UpdateListener (IsListen, ButtonEvents.GAMBLE_BUTTON_ON_CLICK, onClick);
		view.dispatcher.UpdateListener (IsListen, ButtonEvents.GAMBLE_BUTTON_ON_OVER, onOver);
		view.dispatcher.UpdateListener (IsListen, GameEvents.ON_DESTROY, OnRemove);
		dispatcher.UpdateListener (IsListen, GameEvents.POKER_OPENED, onShow);
		dispatcher.UpdateListener (IsListen, InputButtonEvents.StopFifthReel, onCickBtn);
		dispatcher.UpdateListener (IsListen, GameEvents.LOCK, locked);
	}

	private void onShow ()
	{
		// needLoop is true only from the moment initData starts loopMsg until OnRemove or LOCK
		// clears it. A gambleTimesLimit of 0 hides the button even after a win.
		if (rng.gambleResult && needLoop && game.gambleTimesLimit > 0 && rng.sumGambleAmount < game.gambleWinLimit) {
			btnSprite.enabled = true;
			sprite.enabled = true;
			collider.enabled = true;
		} else {
			btnSprite.enabled = false;
			sprite.enabled = false;
			collider.enabled = false;
		}
	}

	private void onCickBtn (IEvent evt)
	{
		if ((ButtonStatus)evt.data == ButtonStatus.RELEASED) {
			return;
		}
		// The collider serves as the enabled flag for hardware input, so the fifth-reel button
		// does nothing while the on-screen button is hidden.
		if (!collider.enabled) {
			return;
		}
		onClick ();
	}

	private void onClick ()
	{
		btnSprite.enabled = false;
		sprite.enabled = false;
		collider.enabled = false;
		dispatcher.Dispatch (GameEvents.START_PLAY_GAMBLE);
		audio.volume = game.voiceLevel;
		audio.Play();
	}

	private void onOver ()
	{
		sprite.sprite = view.onEnableSprite;
	}

	private void onExit ()
	{
		sprite.sprite = view.onDisableSprite;
		sprite.enabled = true;
		collider.enabled = true;
	}

	private IEnumerator loopMsg(){
		// onShow's check relies on this flag being set here.
		needLoop = true;
		while(needLoop){
			yield return new WaitForSeconds (0.5f);
			index = (++index % 2);
		}
	}

	private void initData(){
		// In recovery, INIT keeps the button, and GAMBLEING hides the label and input during a
		// round. SHOW_RESULT keeps the button only after a win with rounds left and the sum under
		// the limit.
		if(recoveryState.needRecovery){
			view.StartCoroutine (loopMsg());
			if( gambleRecovery.gambleState == (int)GambleEvents.INIT){
				return;
			}
			if( gambleRecovery.gambleState == (int)GambleEvents.GAMBLEING){
				sprite.enabled = false;
				collider.enabled = false;
				return;
			}
			if( gambleRecovery.gambleState == (int)GambleEvents.SHOW_RESULT){
				if(gambleRecovery.gambleResult){
					if(game.gambleTimesLimit <= 0 || rng.sumGambleAmount >= game.gambleWinLimit){
						sprite.enabled = false;
						collider.enabled = false;
						return;
					}
				}else{
					sprite.enabled = false;
					collider.enabled = false;
					return;
				}
			}
		}else if(state.currentState == GameStates.GAMBLE){
			// Entering the gamble normally shows the doubleup_btn_text label; any other state
			// hides the button entirely.
			view.StartCoroutine (loopMsg());
			Texture2D t2d = objs.gambleBundle.LoadAsset<Texture2D>("doubleup_btn_text");
			sprite.sprite = Sprite.Create (t2d, new Rect (0, 0, t2d.width, t2d.height), new Vector2 (0.5f, 0.5f));
			t2d = null;
		}else{
			btnSprite.enabled = false;
			sprite.enabled = false;
			collider.enabled = false;
		}

	}

	private void locked(){
		// Stops loopMsg at its next check, so later POKER_OPENED events hide the button.
		needLoop = false;
		collider.enabled = false;
	}
}
