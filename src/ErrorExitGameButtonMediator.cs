/*
 * Quits the application when its view relays a click as AUTO_BUTTON_ON_CLICK. Both listeners sit
 * on the view's own dispatcher and are removed when that view reports ON_DESTROY.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

public class ErrorExitGameButtonMediator : CommonMediator
{
	private SpriteRenderer sr;

	[Inject]
	public ErrorExitGameButtonView view { get; set; }
	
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
		// Application.Quit has no effect inside the Unity editor.
		Application.Quit ();
	}

	void initObjData()
	{
	}
}
