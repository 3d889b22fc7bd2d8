/*
 * Controls the button that leaves the gamble and returns to the base game. A click, or a PRESSED
 * StopSecondReel while the collider is enabled, hides the button and dispatches
 * RETURN_TO_BASE_GAME_FROM_GAMBLE with true. It hides when START_PLAY_GAMBLE begins a round. On
 * POKER_OPENED it reappears under the same win, limit and loop conditions as the start-gamble
 * button. LOCK disables input.
 */
using static GamesEvent;
using static ButtonEvent;
using static IOButtonEvent;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;
using System.Collections;

public class TakeWinBtnMediator : CommonMediator
{
	[Inject]
	public TakeWinBtnView view { get; set; }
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
		sprite = null;
		btnSprite = null;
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
		// Once a round starts, this button stays hidden until the card is revealed.
		dispatcher.UpdateListener (IsListen, GameEvents.START_PLAY_GAMBLE, onHide);
		dispatcher.UpdateListener (IsListen, InputButtonEvents.StopSecondReel, onCickBtn);
		dispatcher.UpdateListener (IsListen, GameEvents.LOCK, locked);
	}

	private void onShow ()
	{
		// After a win, with gambleTimesLimit 3 and sumGambleAmount 500 against a gambleWinLimit of
		// 1000, the button is shown. A loss hides it.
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

	private void onHide ()
	{
		btnSprite.enabled = false;
		sprite.enabled = false;
		collider.enabled = false;
	}

	private void onCickBtn (IEvent evt)
	{
		// Reacts on press only; the paired RELEASED event returns early.
		if ((ButtonStatus)evt.data == ButtonStatus.RELEASED) {
			return;
		}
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
		dispatcher.Dispatch (GameEvents.RETURN_TO_BASE_GAME_FROM_GAMBLE, true);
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
		// onShow depends on this flag. It is set only when initData starts this coroutine and is
		// cleared by OnRemove or locked.
		needLoop = true;
		while(needLoop){
			yield return new WaitForSeconds (0.5f);
			index = (++index % 2);
		}
	}

	private void initData(){
		// In recovery, INIT keeps the button, and GAMBLEING hides the label and input during a
		// round. SHOW_RESULT hides everything after a loss, or when the round or win limit is
		// reached.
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
						btnSprite.enabled = false;
						sprite.enabled = false;
						collider.enabled = false;
						return;
					}
				}else{
					btnSprite.enabled = false;
					sprite.enabled = false;
					collider.enabled = false;
					return;
				}
			}
		}else if(state.currentState == GameStates.GAMBLE){
			// Entering the gamble normally shows the takewin_btn_text label; any other state hides
			// the button.
			view.StartCoroutine (loopMsg());
			Texture2D tex = objs.gambleBundle.LoadAsset<Texture2D>("takewin_btn_text");
			sprite.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
			tex = null;
		}else{
			btnSprite.enabled = false;
			sprite.enabled = false;
			collider.enabled = false;
		}
	}

	private void locked(){
		// With needLoop false, later POKER_OPENED events hide the button.
		needLoop = false;
		collider.enabled = false;
	}
}
