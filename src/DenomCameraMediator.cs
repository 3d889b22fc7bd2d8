/*
 * Shows the denomination camera on CHANGE_TO_DENOM and hides it on CHANGE_DENOM. Each showing also
 * starts a coroutine that hides the camera after five seconds and dispatches CHANGE_DENOM itself.
 * Listeners are added on registration and removed when the view reports ON_DESTROY.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using System.Collections;

public class DenomCameraMediator : EventMediator
{
	private Camera camera;
	/// <summary>
	/// Handle of the latest returnToBase timer. It is null until the first showing and is not
	/// cleared after being stopped.
	/// </summary>
	private IEnumerator coroutine;

	[Inject(strange.extensions.context.api.ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher dispatcher { get; set; }
	
	[Inject]
	
	public DenomCameraView view { get; set; }
	
	public override void OnRegister()
	{
		Listen(true);
		camera = view.GetComponent<Camera> ();
		camera.rect = new Rect(0f, 0f, 1f, 1f);
		camera.orthographicSize = 3.58f;
	}

	public override void OnRemove()
	{
		camera = null;
		if(coroutine != null)
		{
			view.StopCoroutine(coroutine);
		}
		
		Listen(false);
	}

	private void Listen(bool IsListen)
	{
		view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
		dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.CHANGE_TO_DENOM, showCamera);
		dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.CHANGE_DENOM, hideCamera);
	}

	/// <summary>
	/// Each showing starts a fresh five-second timer. The handle is kept so the next showing,
	/// CHANGE_DENOM or removal can stop it.
	/// </summary>
	void showCamera ()
	{
		camera.enabled = true;
		if (coroutine != null)
		{
			view.StopCoroutine(coroutine);
		}
		coroutine = returnToBase ();
		view.StartCoroutine (coroutine);
	}

	void hideCamera ()
	{
		camera.enabled = false;
		if (coroutine != null)
		{
			view.StopCoroutine(coroutine);
		}
	}

	IEnumerator returnToBase()
	{
		yield return new WaitForSeconds(5f);
		// Only a camera still enabled after the wait is hidden. The dispatch also reaches
		// hideCamera through the context dispatcher, which stops this same coroutine.
		if (camera.enabled) 
		{
			camera.enabled = false;
			dispatcher.Dispatch (GamesEvent.GameEvents.CHANGE_DENOM);
		}
	}
}
