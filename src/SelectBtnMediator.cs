/*
 * Drives one gamble colour button. The view supplies the colour string that picks its two
 * textures. After START_PLAY_GAMBLE the button becomes clickable and a coroutine swaps its sprites
 * every half second. A click, or a PRESSED StopThirdReel for red or StopFourthReel for black,
 * dispatches GAMBLE_ON_SELECT with the colour. Every colour button handles that event: it stops
 * blinking and marks whether it was chosen. LOCK stops the loop and input.
 */
using static GamesEvent;
using static ButtonEvent;
using static IOButtonEvent;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;
using System.Collections;

public class SelectBtnMediator : CommonMediator
{
	[Inject]
	public SelectBtnView view{ get; set; }
	[Inject]
	public IMathRNG rng { get; set; }

	private Sprite[] sprites;
	private int index;
	private SpriteRenderer sr;
	private AudioSource audio;
	private AudioClip clickAudio;
	
	private BoxCollider2D collider;
	private bool looping;
	private bool loopContinue;

	[Inject]
	public IGambleGameHistory gambleHistory { get; set; }
	[Inject]
	public IRecoveryGameState recoveryState { get; set; }
	[Inject]
	public IGambleRecovery gambleRecovery { get; set; }

	public override void OnRegister ()
	{

		sr = view.GetComponent<SpriteRenderer> ();
		// Sprite 0 marks the selected colour and sprite 1 the unselected one. Names are built as
		// gamble_<color>_btn_<n>, e.g. gamble_red_btn_0.
		sprites = new Sprite[2];
		Texture2D texture = objs.gambleBundle.LoadAsset<Texture2D> ("gamble_" + view.color + "_btn_" + 0);
		sprites [0] = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
		texture = null;
		texture = objs.gambleBundle.LoadAsset<Texture2D> ("gamble_" + view.color + "_btn_" + 1);
		sprites [1] = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
		texture = null;
		sr.sprite = sprites [1];
		collider = view.GetComponent<BoxCollider2D> ();
		// Input stays off until onStart or a recovered GAMBLEING state enables the collider, and
		// onCickBtn checks the collider too.
		collider.enabled = false;
		audio = view.GetComponent<AudioSource>();
		clickAudio = Resources.Load<AudioClip>("Music/gamble/click");
		audio.clip = clickAudio;
		audio = view.GetComponent<AudioSource> ();
		Listen (true);
		// The coroutine lives while loopContinue holds; looping only decides whether it swaps
		// sprites.
		loopContinue = true;
		view.StartCoroutine (loopMsg ());
		initData();
	}

	public override void OnRemove ()
	{
		sr.sprite = null;
		sr = null;
		sprites [0] = null;
		sprites [1] = null;
		sprites = null;
		collider = null;
		audio.Stop();
		audio.clip = null;
		audio = null;
		clickAudio = null;
		looping = false;
		loopContinue = false;
		Listen (false);
	}

	private void Listen (bool IsListen)
	{
		view.dispatcher.UpdateListener (IsListen, GameEvents.ON_DESTROY, OnRemove);
		view.dispatcher.UpdateListener (IsListen, ButtonEvents.AUTO_BUTTON_ON_CLICK, onClick);
		dispatcher.UpdateListener (IsListen, InputButtonEvents.StopThirdReel, onCickBtn);
		dispatcher.UpdateListener (IsListen, InputButtonEvents.StopFourthReel, onCickBtn);
		dispatcher.UpdateListener (IsListen, ButtonEvents.GAMBLE_ON_SELECT, onCardSelected);
		dispatcher.UpdateListener (IsListen, GameEvents.START_PLAY_GAMBLE, onStart);
		dispatcher.UpdateListener (IsListen, GameEvents.LOCK, locked);
	}

	private void onStart ()
	{
		sr.enabled = true;
		looping = true;
		collider.enabled = true;
	}

	private void onCickBtn (IEvent evt)
	{
		// Only presses count, so the RELEASED event from the same hardware button does not select
		// a second time.
		if ((ButtonStatus)evt.data == ButtonStatus.RELEASED) {
			return;
		}
		if (collider.enabled) {
			switch ((InputButtonEvents)evt.type) {
			case InputButtonEvents.StopThirdReel:
			if (view.color.Equals("red")) {
				onClick ();
			}
			break;
		case InputButtonEvents.StopFourthReel:
			if (view.color.Equals("black")) {
				onClick ();
			}
			break;
			}
		}
	}

	private void onClick()
	{
		looping = false;
		dispatcher.Dispatch (ButtonEvents.GAMBLE_ON_SELECT, view.color);
		audio.volume = game.voiceLevel;
		audio.Play();
	}

	private void onCardSelected (IEvent evt)
	{
		collider.enabled = false;
		looping = false;
		// evt.data is the selected colour; with "red" chosen, the red button shows sprites[0] and
		// the black button shows sprites[1].
		if (evt.data.ToString ().Equals (view.color)) {
			sr.sprite = sprites [0];
		} else {
			sr.sprite = sprites [1];
		}
	}

	private void initData ()
	{
		// In recovery, INIT keeps the unselected sprite, GAMBLEING resumes blinking and input, and
		// SHOW_RESULT shows the recorded choice.
		if(recoveryState.needRecovery){
			if( gambleRecovery.gambleState == (int)GambleEvents.INIT){
				return;
			}
			if( gambleRecovery.gambleState == (int)GambleEvents.GAMBLEING){
				sr.enabled = true;
				collider.enabled = true;
				looping = true;
			}
			if( gambleRecovery.gambleState == (int)GambleEvents.SHOW_RESULT){
				if (gambleRecovery.playerSelectColorIsBlack && view.color.Equals ("black")) {
					sr.sprite = sprites [0];
				} else if (!gambleRecovery.playerSelectColorIsBlack && view.color.Equals ("red")) {
					sr.sprite = sprites [0];
				} else {
					sr.sprite = sprites [1];
				}
			}
			
		}else{
			// Outside recovery, entering the gamble keeps the default sprite; otherwise the last
			// history choice is shown.
			if(state.currentState == GameStates.GAMBLE){
				return;
			}
			if(gambleHistory.playerSelectColorIsBlack && view.color.Equals("black")){
				sr.sprite = sprites[0];
			}else if(!gambleHistory.playerSelectColorIsBlack && view.color.Equals("red")){
				sr.sprite = sprites[0];
			}else{
				sr.sprite = sprites[1];
			}
		}

	}

	private IEnumerator loopMsg(){
		while(loopContinue){
			yield return new WaitForSeconds (0.5f);
			if(looping){
				// Pre-increment then modulo makes index run 1, 0, 1, …; index starts at 0, so the
				// first swap shows sprites[1].
				index = (++index % 2);
				sr.sprite = sprites [index];
			}
		}
	}

	private void locked(){
		looping = false;
		// Clearing loopContinue ends the coroutine after its current wait, and onStart does not
		// restart it.
		loopContinue = false;
		collider.enabled = false;
	}
}
