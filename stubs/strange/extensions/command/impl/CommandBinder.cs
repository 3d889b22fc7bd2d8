// Stands for StrangeIoC's command binder: event keys bound to chains of commands, run by the context dispatcher.
using System;
using System.Collections.Generic;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.injector.impl;

namespace strange.extensions.command.impl
{
	public class CommandBinder
	{
		readonly Dictionary<object, CommandBinding> bindings = new Dictionary<object, CommandBinding>();
		readonly InjectionBinder injector;
		internal readonly HashSet<object> retained = new HashSet<object>(ReferenceEqualityComparer.Instance);

		public CommandBinder(InjectionBinder injector)
		{
			this.injector = injector;
		}

		public CommandBinding Bind(object key)
		{
			return bindings[key] = new CommandBinding();
		}

		// A new instance of each command in the chain, injected, executed in the order bound.
		internal void Trigger(object key, IEvent evt)
		{
			if (!bindings.TryGetValue(key, out CommandBinding binding))
				return;
			if (binding.once)
				bindings.Remove(key);
			foreach (Type type in binding.commands)
			{
				EventCommand command = (EventCommand)Activator.CreateInstance(type);
				command.binder = this;
				injector.Inject(command, evt);
				command.Execute();
			}
		}
	}

	public class CommandBinding
	{
		internal readonly List<Type> commands = new List<Type>();
		internal bool once;

		public CommandBinding To<T>()
		{
			commands.Add(typeof(T));
			return this;
		}

		// Unbinds after the first run.
		public CommandBinding Once()
		{
			once = true;
			return this;
		}
	}
}
