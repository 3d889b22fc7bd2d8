// Stands for the StrangeIoC types that src/strange's own files name, but that the game never uses.
using System;
using System.Collections.Generic;

namespace strange.framework.api
{
	public interface IBinder
	{
	}

	public interface IBinding
	{
	}

	public interface IInstanceProvider
	{
	}

	public interface IManagedList
	{
		IManagedList Add(object value);
		IManagedList Add(object[] list);
		IManagedList Remove(object value);
		IManagedList Remove(object[] list);
		object value { get; }
	}

	public interface ISemiBinding : IManagedList
	{
		Enum constraint { get; set; }
		bool uniqueValues { get; set; }
	}

	public enum BindingConstraintType
	{
		ONE
	}

	public enum BinderExceptionType
	{
	}
}

namespace strange.extensions.pool.api
{
	public interface IPool
	{
	}
}

namespace strange.extensions.pool.impl
{
	public class Pool<T>
	{
	}
}

namespace strange.extensions.signal.api
{
	public enum SignalExceptionType
	{
	}
}

namespace strange.extensions.signal.impl
{
	// Signals keep their own listeners (Signal.cs); the base has none of its own.
	public class BaseSignal
	{
		public virtual List<Type> GetTypes()
		{
			return new List<Type>();
		}

		public void Dispatch(object[] args)
		{
		}
	}
}

namespace strange.extensions.sequencer.api
{
	public enum SequencerExceptionType
	{
	}
}
