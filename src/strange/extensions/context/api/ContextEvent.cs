/*
 * Context lifecycle events, where START, value 0, is the only one.
 */
namespace strange.extensions.context.api
{
	public enum ContextEvent
	{
		START
	}
}
