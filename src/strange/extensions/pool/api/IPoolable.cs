/*
 * Pooled object hooks to restore, retain and release, plus a retain flag.
 */
namespace strange.extensions.pool.api
{
	public interface IPoolable
	{
		void Restore();
		void Retain();
		void Release();
		bool retain{ get;}
	}
}
