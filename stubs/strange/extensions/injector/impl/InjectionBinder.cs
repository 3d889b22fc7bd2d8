// Stands for StrangeIoC's injection binder: bindings by type (and name), and [Inject] through public property setters.
using System;
using System.Collections.Generic;
using System.Reflection;
using strange.extensions.injector.api;

namespace strange.extensions.injector.impl
{
	public class InjectionBinder : IInjectionBinder
	{
		readonly Dictionary<(Type, object), InjectionBinding> bindings = new Dictionary<(Type, object), InjectionBinding>();

		public InjectionBinding Bind<T>()
		{
			return Bind(typeof(T), null);
		}

		internal InjectionBinding Bind(Type type, object name)
		{
			return bindings[(type, name)] = new InjectionBinding();
		}

		public T GetInstance<T>()
		{
			return (T)GetInstance(typeof(T), null);
		}

		// A value or singleton once made, else a new injected instance per request.
		internal object GetInstance(Type type, object name)
		{
			if (!bindings.TryGetValue((type, name), out InjectionBinding binding))
				throw new InvalidOperationException("No injection binding for " + type + (name == null ? "" : " named " + name));
			if (binding.value != null)
				return binding.value;
			object instance = Activator.CreateInstance(binding.type);
			if (binding.singleton)
				binding.value = instance;
			Inject(instance, null);
			return instance;
		}

		// Sets every [Inject] property, each level of the type chain (re-declared ones too);
		// an unnamed one that local fits (the mediator's view, the command's event) gets local.
		internal void Inject(object target, object local)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
				foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					Inject attr = p.GetCustomAttribute<Inject>(false);
					if (attr == null)
						continue;
					bool isLocal = attr.name == null && p.PropertyType.IsInstanceOfType(local);
					p.SetValue(target, isLocal ? local : GetInstance(p.PropertyType, attr.name));
				}
		}
	}

	public class InjectionBinding : IInjectionBinding
	{
		internal Type type;
		internal bool singleton;
		internal object value;

		public InjectionBinding To<T>()
		{
			type = typeof(T);
			return this;
		}

		public InjectionBinding ToSingleton()
		{
			singleton = true;
			return this;
		}
	}
}
