/*
 * Sets up the draw-scene camera on registration. Recovery and game state decide whether the intro
 * animation plays, and the viewport is set to the full screen. The final orthographic size depends
 * only on whether the state is HISTORY. On removal it stops and clears any animation it started,
 * then asks Unity to unload unused assets.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class DrawCameraMediator : EventMediator
{
	private Animation animation;
	private Camera camera;
	private string animationClipName;

	[Inject(strange.extensions.context.api.ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher dispatcher { get; set; }
	
	[Inject]
	public DrawCameraView view { get; set; }

	[Inject]
	public IRecoveryGameState recoveryState{get;set;}

	[Inject]
	public IFreeSelectRecovery selectRecovery{get;set;}

	[Inject]
	public IGameState state{get;set;}
	
	public override void OnRegister()
	{
		animationClipName = "InDrawSceneAnimation";
		camera = view.GetComponent<Camera> ();
		// The intro plays on recovery with selectState INIT or on a normal entry. History entry skips
		// it.
		if (recoveryState.needRecovery && selectRecovery.selectState == (int)GamesEvent.FreeSelectEvents.INIT) 
		{
			animation = view.GetComponent<Animation> ();
			// Only the recovery path assigns the clip as the default before playing it.
			animation.clip = animation.GetClip (animationClipName);
			animation [animationClipName].time = 0;
			animation.Play (animationClipName);
		} else if (state.currentState == GamesEvent.GameStates.HISTORY) 
		{
			camera.orthographicSize = 3.83f;
		}
		else if(recoveryState.needRecovery == false)
		{
			animation = view.GetComponent<Animation> ();
			animation [animationClipName].time = 0;
			animation.Play (animationClipName);
		}
		camera.rect = new Rect(0f, 0f, 1f, 1f);
		
		// This runs after every branch above, so HISTORY always ends at 4.26 and any other state
		// at 3.58.
		if(state.currentState == GamesEvent.GameStates.HISTORY)
		{
			camera.orthographicSize = 4.26f;
		}
		else
		{
			camera.orthographicSize = 3.58f;
		}
	}

	public override void OnRemove()
	{
		// The animation field stays null when no intro played, for example on HISTORY entry or on
		// recovery outside INIT.
		if (animation != null)
		{
			animation.Stop ();
			animation.clip = null;
		}
		camera = null;
		Resources.UnloadUnusedAssets ();
	}
}
