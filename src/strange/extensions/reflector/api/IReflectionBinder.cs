/*
 * Returns the IReflectedClass for a Type, given either directly or as a type parameter.
 */
using System;

namespace strange.extensions.reflector.api
{
	public interface IReflectionBinder
	{
		IReflectedClass Get(Type type);
		IReflectedClass Get<T>();
	}
}
