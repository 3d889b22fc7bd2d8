/*
 * Clicks relayed by the view as AUTO_BUTTON_ON_CLICK open the menu, but only when the scene is the
 * base game. The button's title sprite is loaded from the base-game bundle at registration.
 * References and listeners are released when the view reports ON_DESTROY.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

public class MenuButtonMediator : CommonMediator
{
	protected SpriteRenderer btnTitleSr;

	protected AudioSource audio;

	protected GameObject clone;

	protected bool canClick = true;

	[Inject]
	public MenuButtonView view { get; set; }
	
	[Inject(strange.extensions.context.api.ContextKeys.CONTEXT_VIEW)]
	public GameObject contextView { get; set; }

	public override void OnRegister()
	{
		btnTitleSr = view.transform.FindChild ("text").GetComponent<SpriteRenderer> ();		
		audio = view.GetComponent<AudioSource> ();
		Listen (true);
		initObjData ();
		objs.helpBtn = true;
	}

	public override void OnRemove()
	{
		clone = null;
		btnTitleSr = null;
		audio.Stop ();
		audio = null;
		Listen (false);
	}
	
	private void Listen(bool IsListen)
	{
		view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
		view.dispatcher.UpdateListener(IsListen, ButtonEvent.ButtonEvents.AUTO_BUTTON_ON_CLICK, onClick);
	}

	void onClick()
	{
		if (state.currentScene == GamesEvent.GameScenes.BASE_GAME) 
		{
			dispatcher.Dispatch (GamesEvent.MenuEvents.OPEN_MENU);
		}
		// This is sent on every click, outside the base-game check, as a pressed DemoOn input.
		dispatcher.Dispatch (IOButtonEvent.InputButtonEvents.DemoOn, IOButtonEvent.ButtonStatus.PRESSED);
	}

	private void playAudio()
	{
		audio.volume = game.voiceLevel;
		audio.Play();
	}

	private void initObjData()
	{
		Texture2D tex = objs.baseGameBundle.LoadAsset<Texture2D>("menu_btn_text");
		btnTitleSr.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
		tex = null;
	}
}
