// Stands for StrangeIoC's injection binder interfaces: what commands call, and the binding IInjectorFactory names.
namespace strange.extensions.injector.api
{
	public interface IInjectionBinder
	{
		T GetInstance<T>();
	}

	public interface IInjectionBinding
	{
	}
}
