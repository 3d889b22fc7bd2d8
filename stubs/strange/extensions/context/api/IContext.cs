// Stands for StrangeIoC's IContext: what a ContextView holds.
namespace strange.extensions.context.api
{
	public interface IContext
	{
		void OnRemove();
	}
}
