// Stands for StrangeIoC's mediation binder: which mediator a view type gets.
using System;
using System.Collections.Generic;

namespace strange.extensions.mediation.impl
{
	public class MediationBinder
	{
		readonly Dictionary<Type, MediationBinding> bindings = new Dictionary<Type, MediationBinding>();

		public MediationBinding Bind<T>()
		{
			return bindings[typeof(T)] = new MediationBinding();
		}

		internal Type MediatorFor(Type view)
		{
			return bindings.TryGetValue(view, out MediationBinding binding) ? binding.mediator : null;
		}
	}

	public class MediationBinding
	{
		internal Type mediator;

		/// <summary>
		/// A second To replaces the mediator in this stub, so a view gets only one, unlike
		/// StrangeIoC, where each To adds a mediator.
		/// </summary>
		public MediationBinding To<T>()
		{
			mediator = typeof(T);
			return this;
		}
	}
}
