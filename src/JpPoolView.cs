//Signal
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

/*
 * This class is olny used to dispatch RemoveView event
 * DIsRemoveView event OnDestroy
 */ 
public class JpPoolView : View {
		/// <summary>
		/// Each mediator of this view listens on this dispatcher for ON_DESTROY, so it must be the
		/// one injected into the mediator's view.
		/// </summary>
		[Inject] public IEventDispatcher dispatcher { get; set; }

		/// <summary>
		/// Unity calls this when the GameObject is destroyed, and the dispatched event is what runs
		/// the mediator's OnRemove.
		/// </summary>
		private void OnDestroy() {
			dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
		}

}
