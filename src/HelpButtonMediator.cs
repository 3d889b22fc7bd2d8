/*
 * In the base game, a click is forwarded as a pressed Help input. When CREATE_HELP arrives, the
 * mediator builds the Help prefab if none exists and plays the button sound. Half a second later
 * it dispatches CHANGE_TO_HELP. canClick is false from createHelpScene until that delayed
 * dispatch, so clicks in between are ignored.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using strange.extensions.mediation.impl;

public class HelpButtonMediator : CommonMediator
{
	protected SpriteRenderer btnTitleSr;

	protected AudioSource audio;

	protected GameObject clone;

	protected bool canClick = true;

	[Inject]
	public HelpButtonView view { get; set; }
	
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
		dispatcher.UpdateListener (IsListen, GamesEvent.GameEvents.CREATE_HELP, createHelpScene);
		dispatcher.UpdateListener (IsListen, GamesEvent.GameEvents.CREATE_HELP, playAudio);
		dispatcher.UpdateListener (IsListen, ButtonEvent.ButtonEvents.HELP_BUTTON_CLICKED, playAudio);
	}

	void onClick()
	{
		if (canClick && state.currentScene == GamesEvent.GameScenes.BASE_GAME) 
		{
			dispatcher.Dispatch (IOButtonEvent.InputButtonEvents.Help, IOButtonEvent.ButtonStatus.PRESSED);
		}
	}

	private void playAudio()
	{
		audio.volume = game.voiceLevel;
		audio.Play();
	}

	protected virtual void createHelpScene()
	{
		canClick = false;

		// Looking up by name stops a repeated CREATE_HELP from building a second copy. The clone
		// is renamed Help so this lookup finds it next time.
		if (GameObject.Find ("Help") == null) 
		{
			GameObject prefab = Resources.Load<GameObject>("Prefabs/SlotGame/Help");
			clone = GameObject.Instantiate(prefab);
			// The clone is parented to the context view's parent, making it a sibling of the
			// context view.
			clone.transform.parent = contextView.transform.parent;
			clone.name = "Help";
			clone.transform.position = new Vector3(-10, -3.84f, 0);
			prefab = null;
		}
		view.StartCoroutine (delayPlay ());
	}

	protected IEnumerator delayPlay()
	{
		yield return new WaitForSeconds (0.5f);
		dispatcher.Dispatch (GamesEvent.GameEvents.CHANGE_TO_HELP);
		canClick = true;
	}

	private void initObjData()
	{
		Texture2D tex = objs.baseGameBundle.LoadAsset<Texture2D>("help_btn_text");
		btnTitleSr.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
		tex = null;
	}
}
