// Stands for StrangeIoC's EventCommand: made new per dispatch, injected with the event, then Execute runs.
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.injector.api;

namespace strange.extensions.command.impl
{
	public class EventCommand
	{
		[Inject]
		public IInjectionBinder injectionBinder { get; set; }

		[Inject]
		public IEvent evt { get; set; }

		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get; set; }

		internal CommandBinder binder;

		public virtual void Execute()
		{
		}

		// Keeps this command referenced until Release; releasing clears nothing else.
		public void Retain()
		{
			binder.retained.Add(this);
		}

		public void Release()
		{
			binder.retained.Remove(this);
		}
	}
}
