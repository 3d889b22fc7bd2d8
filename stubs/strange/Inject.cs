// Stands for StrangeIoC's [Inject] attribute: a public property set by the injection binder, by type or by name.
using System;

[AttributeUsage(AttributeTargets.Property, Inherited = true)]
public class Inject : Attribute
{
	public Inject()
	{
	}

	// name: a binding name such as ContextKeys.CONTEXT_DISPATCHER
	public Inject(object name)
	{
		this.name = name;
	}

	public object name { get; private set; }
}
