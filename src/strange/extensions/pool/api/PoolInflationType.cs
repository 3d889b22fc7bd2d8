/*
 * Two inflation options a pool can select, INCREMENT at 0 and DOUBLE at 1.
 */
namespace strange.extensions.pool.api
{
	public enum PoolInflationType
	{
		INCREMENT,
		DOUBLE
	}
}
