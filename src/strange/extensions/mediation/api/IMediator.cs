/*
 * Mediator with a Unity contextView and pre-register, register and remove hooks.
 */
namespace strange.extensions.mediation.api
{
	public interface IMediator
	{
		UnityEngine.GameObject contextView
		{
			get;
			set;
		}

		void PreRegister();
		void OnRegister();
		void OnRemove();
	}
}
