/*
 * Binds a MonoBehaviour view type and triggers a mediation event on a given view.
 */
using strange.framework.api;

namespace strange.extensions.mediation.api
{
	public interface IMediationBinder : IBinder
	{
		IMediationBinding BindView<T>() where T : UnityEngine.MonoBehaviour;
		void Trigger(MediationEvent evt, IView view);
	}
}
