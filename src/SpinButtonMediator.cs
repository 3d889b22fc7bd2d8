/*
 * Turns spin-button clicks into a pressed Spin input. The view already filters presses with the
 * same scene and state test, and onClick repeats that test before dispatching. Renderer, collider
 * and audio references are taken at registration and released along with the listeners on
 * ON_DESTROY. The title sprite is loaded from the base-game bundle.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

public class SpinButtonMediator : CommonMediator
{
	protected SpriteRenderer sr;
	protected SpriteRenderer btnTitleSr;
	protected BoxCollider2D boxCollider2D;
	protected AudioSource audio;

	protected GameObject clone;

	[Inject]
	public SpinButtonView view { get; set; }
	
	[Inject(strange.extensions.context.api.ContextKeys.CONTEXT_VIEW)]
	public GameObject contextView { get; set; }

	[Inject]
	public IMathRNG rng { get; set; }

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
		view.dispatcher.UpdateListener(IsListen, ButtonEvent.ButtonEvents.SPIN_BUTTON_ON_CLICK, onClick);
	}

	void onClick()
	{
		// Either condition is enough: any state in the base game, or SHOW_WIN_LINE in any scene.
		if(state.currentScene == GamesEvent.GameScenes.BASE_GAME || state.currentState == GamesEvent.GameStates.SHOW_WIN_LINE)
		{
			dispatcher.Dispatch(IOButtonEvent.InputButtonEvents.Spin, IOButtonEvent.ButtonStatus.PRESSED);
		}
	}

	private void playAudio()
	{
		audio.volume = game.voiceLevel;
		audio.Play();
	}

	void initObjData()
	{
		Texture2D tex = objs.baseGameBundle.LoadAsset<Texture2D>("spin_btn_text");
		btnTitleSr.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
		tex = null;
	}
}
