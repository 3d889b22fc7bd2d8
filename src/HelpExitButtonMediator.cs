/*
 * Mediator for a clickable help-exit sprite. On registration it caches the view's SpriteRenderer
 * and AudioSource, subscribes to the view's dispatcher and builds the sprite from the "help_exit"
 * texture in the base bundle. A click plays the click sound at the game's voice level and
 * dispatches HelpExit as PRESSED on the shared dispatcher.
 */
using static IOButtonEvent;
using static GamesEvent;
using static ButtonEvent;
using UnityEngine;
using strange.extensions.dispatcher.eventdispatcher.api;

public class HelpExitButtonMediator : CommonMediator
{
	[Inject]
	public HelpExitButtonView view{ get; set; }
	private SpriteRenderer sr;
	private AudioSource audio;

	public override void OnRegister ()
	{
		sr = view.GetComponent<SpriteRenderer> ();
		audio = view.GetComponent<AudioSource>();
		Listen (true);
		initObjData ();
	}

	public override void OnRemove ()
	{
		// The view's ON_DESTROY event leads here, so audio is stopped before the listeners are
		// removed.
		audio.Stop();
		audio.clip = null;
		audio = null;
		sr = null;
		Listen (false);
	}

	private void Listen (bool IsListen)
	{
		view.dispatcher.UpdateListener (IsListen, GameEvents.ON_DESTROY, OnRemove);
		view.dispatcher.UpdateListener (IsListen, ButtonEvent.ButtonEvents.AUTO_BUTTON_ON_CLICK, onClick);
	}

	private void onClick ()
	{
		audio.volume = game.voiceLevel;
		audio.Play();
		dispatcher.Dispatch (IOButtonEvent.InputButtonEvents.HelpExit, ButtonStatus.PRESSED);
	}



	private void initObjData ()
	{
		Texture2D texture = objs.baseGameBundle.LoadAsset<Texture2D> ("help_exit");
		// The pivot (0, 1) anchors the sprite at its top-left corner, so the image extends right
		// and down from the object's position.
		sr.sprite = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.0f, 1.0f));
		texture = null;
	}
}
