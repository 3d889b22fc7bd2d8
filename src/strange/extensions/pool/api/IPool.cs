/*
 * Typed pool that also meets IPool and IManagedList and hands out T instances.
 */
using strange.framework.api;

namespace strange.extensions.pool.api
{
	public interface IPool<T> : IPool, IManagedList
	{
		T GetInstance();
	}
}
