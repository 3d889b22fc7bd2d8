/*
 * A view that also holds the IContext it belongs to.
 */
using strange.extensions.mediation.api;
using UnityEngine;

namespace strange.extensions.context.api
{

	public interface IContextView : IView
	{
		IContext context{get;set;}
	}
}
