/*
 * Overflow responses EXCEPTION, WARNING or IGNORE, numbered 0 to 2.
 */
namespace strange.extensions.pool.api
{
	public enum PoolOverflowBehavior
	{
		EXCEPTION,
		WARNING,
		IGNORE
	}
}
