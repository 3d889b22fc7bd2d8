/*
 * View lifecycle events (awake, destroyed, enabled, disabled), numbered 0 to 3.
 */
namespace strange.extensions.mediation.api
{
	public enum MediationEvent
	{
		AWAKE,
		DESTROYED,
		ENABLED,
		DISABLED
		}
}
