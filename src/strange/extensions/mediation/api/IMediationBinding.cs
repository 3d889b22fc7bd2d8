/*
 * Chains a mediator type onto a view binding and returns the binding.
 */
using strange.framework.api;

namespace strange.extensions.mediation.api
{
	public interface IMediationBinding : IBinding
	{
		IMediationBinding ToMediator<T>();
	}
}
