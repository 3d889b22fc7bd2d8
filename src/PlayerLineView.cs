//Signal
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

/*
 * This class is olny used to dispatch RemoveView event
 * DIsRemoveView event OnDestroy
 */ 
public class PlayerLineView : View {
		/// <summary>
		/// Mediators of this view listen on this dispatcher for ON_DESTROY.
		/// </summary>
		[Inject] public IEventDispatcher dispatcher { get; set; }

		/// <summary>
		/// Destroying the GameObject dispatches ON_DESTROY, which runs the mediator's OnRemove.
		/// </summary>
		private void OnDestroy() {
			dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
		}

}
