/*
 * Receives data by type parameter or by object key, returning a bool.
 */
namespace strange.extensions.dispatcher.api
{
	public interface ITriggerable
	{
		bool Trigger<T> (object data);
		bool Trigger (object key, object data);
	}
}
