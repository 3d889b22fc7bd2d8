/*
 * Uses the same click-to-quit flow as the error exit button. It also gives the button a sprite
 * built from a texture in the base-game asset bundle, after fetching the renderer at registration.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

public class ExitGameButtonMediator : CommonMediator
{
	private SpriteRenderer sr;

	[Inject]
	public ExitGameButtonView view { get; set; }
	
	[Inject(strange.extensions.context.api.ContextKeys.CONTEXT_VIEW)]
	public GameObject contextView { get; set; }

	public override void OnRegister()
	{
		sr = view.GetComponent<SpriteRenderer> ();
		Listen (true);
		initObjData ();
	}

	public override void OnRemove()
	{
		sr = null;
		Listen (false);
	}

	private void Listen(bool IsListen)
	{
		view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
		view.dispatcher.UpdateListener(IsListen, ButtonEvent.ButtonEvents.AUTO_BUTTON_ON_CLICK, onClick);
	}

	void onClick()
	{
		Application.Quit ();
	}

	void initObjData()
	{
		Texture2D tex = null;
		tex = objs.baseGameBundle.LoadAsset<Texture2D>("exit_game_yes_button");
		// The sprite covers the whole texture with a centred pivot. The texture must have loaded,
		// because its width and height are read here.
		sr.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
		tex = null;
	}
}
