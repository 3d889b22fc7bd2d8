/*
 * Drives a scene-change logo: it plays the ChangeScene animation on INIT_DONE and turns the view's
 * camera on at RETURN_TO_BASE_GAME.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

public class ChangeSceneLogoMediator : CommonMediator
{

	[Inject] 
	public ChangeSceneLogoView view { get; set; }

	protected Animator animator;

	protected Camera camera;

	public override void OnRegister ()
	{
		// The Animator comes from the mediator's own GameObject and the Camera from the view, so
		// each component must be present there.
		animator = this.gameObject.GetComponent<Animator> ();
		camera = view.GetComponent<Camera> ();
		Listen (true);
	}

	public override void OnRemove ()
	{
		
		if (animator != null) {
			animator = null;
		}

		if (camera != null) {
			camera = null;
		}

		Listen (false);
	}

	private void Listen(bool IsListen) {		
		view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
		dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.INIT_DONE, initChangeScene);
		dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.RETURN_TO_BASE_GAME, freeChangeScene);
	}


	protected void initChangeScene(){

		animator.Play ("ChangeScene",-1);

	}

	protected void freeChangeScene(){
		camera.enabled = true;
	}
}
