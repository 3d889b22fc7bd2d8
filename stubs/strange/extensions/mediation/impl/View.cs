// Stands for StrangeIoC's View: a MonoBehaviour that registers with a context, which injects it and mediates it.
using strange.extensions.context.impl;
using UnityEngine;

namespace strange.extensions.mediation.impl
{
	public class View : MonoBehaviour
	{
		public bool registeredWithContext { get; set; }

		internal EventMediator mediator;

		// Unity calls only the most-derived Awake/Start/OnDestroy, so a view may hide any of these.
		// Awake registers only through a ContextView above: an instantiated view has none yet, and
		// so registers in Start, after the caller has set it up.
		protected void Awake()
		{
			Register(false);
		}

		protected void Start()
		{
			Register(true);
		}

		// Views that dispatch ON_DESTROY in their own OnDestroy hide this; their mediators call OnRemove.
		protected void OnDestroy()
		{
			if (mediator != null)
				mediator.OnRemove();
		}

		// The context of the nearest ContextView above, else (orElseCurrent) the context there is.
		internal bool Register(bool orElseCurrent)
		{
			if (registeredWithContext)
				return true;
			MVCSContext context = MVCSContext.Above(transform);
			if (context == null && orElseCurrent)
				context = MVCSContext.current;
			if (context == null)
				return false;
			context.AddView(this);
			return true;
		}
	}
}
