/*
 * Event dispatch failures: null event key, type mismatch, invocation error.
 */
namespace strange.extensions.dispatcher.eventdispatcher.api
{
	public enum EventDispatcherExceptionType
	{
		EVENT_KEY_NULL,
		EVENT_TYPE_MISMATCH,
		TARGET_INVOCATION
	}
}
