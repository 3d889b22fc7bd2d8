// Stands for StrangeIoC's EventMediator: the component a context adds beside a view, injected, then OnRegister.
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

namespace strange.extensions.mediation.impl
{
	public class EventMediator : MonoBehaviour
	{
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set; }

		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get; set; }

		public virtual void OnRegister()
		{
		}

		public virtual void OnRemove()
		{
		}
	}
}
