/*
 * Binding kinds are default, singleton or value, with DEFAULT at 0.
 */
namespace strange.extensions.injector.api
{
	public enum InjectionBindingType
	{
		DEFAULT,
		SINGLETON,
		VALUE
	}
}
