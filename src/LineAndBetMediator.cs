/*
 * Keeps the bet label in step with the selected bet. It writes the game.betList entry at
 * game.betIndex at registration and again on each CHANGE_BET. It also loads the button's title
 * sprite from the base-game bundle.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

public class LineAndBetMediator : CommonMediator
{
	protected SpriteRenderer btnTitleSr;
	protected TextMesh bet;
	protected AudioSource audio;

	[Inject]
	public LineAndBetView view { get; set; }
	
	[Inject(strange.extensions.context.api.ContextKeys.CONTEXT_VIEW)]
	public GameObject contextView { get; set; }

	[Inject]
	public IMathRNG rng { get; set; }

	public override void OnRegister()
	{
		bet = view.transform.FindChild ("BetNum").GetComponent<TextMesh> ();
		btnTitleSr = view.transform.FindChild ("text").GetComponent<SpriteRenderer> ();
		audio = view.GetComponent<AudioSource> ();
		Listen (true);
		initObjData ();
		objs.helpBtn = true;
	}

	public override void OnRemove()
	{
		btnTitleSr = null; 
		audio = null;
		Listen (false);
	}

	protected void Listen(bool IsListen)
	{
		view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
		dispatcher.UpdateListener (IsListen, GamesEvent.GameEvents.CHANGE_BET, onChangeBet);
	}

	protected void onChangeBet()
	{
		// "{0:#,0}" groups thousands and drops decimals, so 12500 shows as 12,500 (the separator
		// follows the current culture) and 0 shows as 0.
		bet.text  = string.Format("{0:#,0}", game.betList[(int)game.betIndex]);
	}

	protected void playAudio()
	{
		audio.volume = game.voiceLevel;
		audio.Play();
	}

	protected virtual void initObjData()
	{
		bet.text  = string.Format("{0:#,0}", game.betList[(int)game.betIndex]);
		Texture2D tex = objs.baseGameBundle.LoadAsset<Texture2D>("bet_btn_text");
		btnTitleSr.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
		tex = null;
	}
}
