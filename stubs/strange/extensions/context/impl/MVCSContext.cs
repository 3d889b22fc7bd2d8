// Stands for StrangeIoC's MVCSContext: the binders, the context dispatcher, view registration and start-up.
using System;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.impl;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace strange.extensions.context.impl
{
	public class MVCSContext : IContext
	{
		// The context a view with no ContextView above falls back to: the latest made (the game makes one).
		internal static MVCSContext current;

		public InjectionBinder injectionBinder { get; private set; }
		public CommandBinder commandBinder { get; private set; }
		public MediationBinder mediationBinder { get; private set; }
		readonly EventDispatcher dispatcher = new EventDispatcher();

		public MVCSContext(MonoBehaviour view) : this(view, ContextStartupFlags.AUTOMATIC)
		{
		}

		// Starts at once whatever the flags (the game uses only the automatic start).
		public MVCSContext(MonoBehaviour view, ContextStartupFlags flags)
		{
			injectionBinder = new InjectionBinder();
			commandBinder = new CommandBinder(injectionBinder);
			mediationBinder = new MediationBinder();
			dispatcher.commands = commandBinder;
			mapBindings();
			injectionBinder.Bind(typeof(IInjectionBinder), null).value = injectionBinder;
			injectionBinder.Bind(typeof(GameObject), ContextKeys.CONTEXT_VIEW).value = view.gameObject;
			injectionBinder.Bind(typeof(IEventDispatcher), ContextKeys.CONTEXT_DISPATCHER).value = dispatcher;
			// An unnamed IEventDispatcher (a view's own) is a new one per request.
			injectionBinder.Bind<IEventDispatcher>().To<EventDispatcher>();

			// Set before START, so views made from here on find this context.
			current = this;
			ContextView contextView = view as ContextView;
			if (contextView != null)
				contextView.context = this;
			injectionBinder.Inject(view, null);
			// The views already under the ContextView (the boot scene's) are mediated before START,
			// whichever of them Unity wakes first.
			Sweep(view.transform);
			dispatcher.Dispatch(ContextEvent.START);
		}

		static void Sweep(Transform t)
		{
			foreach (View v in t.GetComponents<View>())
				v.Register(false);
			for (int i = 0; i < t.childCount; i++)
				Sweep(t.GetChild(i));
		}

		protected virtual void mapBindings()
		{
		}

		public void OnRemove()
		{
			if (current == this)
				current = null;
		}

		// Injects the view, adds its bound mediator to its GameObject, injects that (with the view), then OnRegister.
		internal void AddView(View view)
		{
			view.registeredWithContext = true;
			injectionBinder.Inject(view, null);
			Type mediator = mediationBinder.MediatorFor(view.GetType());
			if (mediator == null)
				return;
			view.mediator = (EventMediator)view.gameObject.AddComponent(mediator);
			injectionBinder.Inject(view.mediator, view);
			view.mediator.OnRegister();
		}

		// The context of the nearest ContextView at or above t, if it has one.
		internal static MVCSContext Above(Transform t)
		{
			for (; t != null; t = t.parent)
			{
				ContextView contextView = t.GetComponent<ContextView>();
				if (contextView != null && contextView.context != null)
					return contextView.context as MVCSContext;
			}
			return null;
		}
	}
}
