/*
 * Swaps the button sprite on press and release, and sends accepted presses as
 * SPIN_BUTTON_ON_CLICK. Destruction is reported as ON_DESTROY.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class SpinButtonView : View
{
	private SpriteRenderer sr;

	public Sprite onClickSprite;
	public Sprite onReleaseSprite;

	[Inject]
	public IEventDispatcher dispatcher { get; set; }

	[Inject]
	public IGameState state { get; set; }

	void Awake()
	{
		// The renderer is fetched in Awake so it is ready before any mouse callback runs.
		sr = GetComponent<SpriteRenderer> ();
	}

	void OnMouseUp()
	{
        sr.sprite = onReleaseSprite;
	}

	void OnMouseDown()
	{

		// A rejected press keeps the current sprite, but OnMouseUp still sets onReleaseSprite.
		if (state.currentScene == GamesEvent.GameScenes.BASE_GAME || state.currentState == GamesEvent.GameStates.SHOW_WIN_LINE) 
		{
			sr.sprite = onClickSprite;
			dispatcher.Dispatch (ButtonEvent.ButtonEvents.SPIN_BUTTON_ON_CLICK);
		}
	}
	
	void OnDestroy()
	{
		dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
	}
}
