// Stands for StrangeIoC's ContextView: the MonoBehaviour at the root of a context (GameBootstrap).
using strange.extensions.context.api;
using UnityEngine;

namespace strange.extensions.context.impl
{
	public class ContextView : MonoBehaviour
	{
		public IContext context { get; set; }
	}
}
