/*
 * Returns a Pool for each command type and toggles whether pooling is used.
 */
using strange.extensions.pool.impl;

namespace strange.extensions.command.api
{
	public interface IPooledCommandBinder
	{
		Pool<T> GetPool<T>();
		bool usePooling { get; set; }
	}
}
