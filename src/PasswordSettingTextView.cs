/*
 * Text view that holds the injected context dispatcher; neither its click handler nor its
 * OnDestroy dispatches anything.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

public class PasswordSettingTextView : View  {
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher contextdispatcher {get;set;}

	public void isOnClick ()
	{
		
	}
	public void OnDestroy(){
	}
}
