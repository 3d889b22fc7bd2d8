/*
 * Pool failures: overflow, type mismatch, or no instance provider.
 */
namespace strange.extensions.pool.api
{
	public enum PoolExceptionType
	{
		OVERFLOW,
		TYPE_MISMATCH,
		NO_INSTANCE_PROVIDER
	}
}
