/*
 * Handler delegates, one taking no arguments and one taking an IEvent payload.
 */
namespace strange.extensions.dispatcher.eventdispatcher.api
{
	public delegate void EmptyCallback();
	public delegate void EventCallback(IEvent payload);
}
