/*
 * Adds and removes ITriggerable targets and reports how many are held.
 */
namespace strange.extensions.dispatcher.api
{
	public interface ITriggerProvider
	{
		void AddTriggerable(ITriggerable target);
		void RemoveTriggerable(ITriggerable target);
		int Triggerables {get;}
	}
}
