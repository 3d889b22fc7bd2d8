/*
 * Provides signals with zero to four typed arguments on top of BaseSignal. Each class keeps
 * persistent and once listeners as multicast delegates seeded with no-op lambdas, so they are
 * invoked without null checks. Dispatch runs persistent listeners, then once listeners, clears the
 * once list, and passes the same values as an object array to BaseSignal's Dispatch.
 */
using System;
using System.Collections.Generic;

namespace strange.extensions.signal.impl
{
	public class Signal : BaseSignal
	{
		public Signal ()
		{
		}

		/// <summary>
		/// Adding the same callback twice makes it run twice per dispatch, since this is a plain
		/// multicast delegate.
		/// </summary>
		public event Action Listener = () => {};

		public event Action OnceListener = () => {};

		public void AddListener(Action callback)
		{
			Listener += callback;
		}

		public void AddOnce(Action callback)
		{
			OnceListener += callback;
		}

		/// <summary>
		/// Affects only persistent listeners; a callback given to AddOnce still fires on the next
		/// dispatch, and removing an absent callback does nothing.
		/// </summary>
		public void RemoveListener(Action callback)
		{
			Listener -= callback;
		}

		public override List<Type> GetTypes()
		{
			return new List<Type>();
		}

		public void Dispatch()
		{
			Listener();
			OnceListener();
			// The reset follows the once call: a once callback added by a persistent listener
			// fires in this same dispatch, while one added by a once callback is dropped here. If
			// any listener throws, this line is skipped, so once listeners fire again next time.
			OnceListener = () => {};
			// Gives BaseSignal a null argument array, as there are no values.
			Dispatch (null);
		}
	}

	public class Signal<T> : BaseSignal
	{
		public Signal ()
		{
		}

		public event Action<T> Listener = (type1) => {};

		public event Action<T> OnceListener = (type1) => {};

		public void AddListener(Action<T> callback)
		{
			Listener += callback;
		}

		public void AddOnce(Action<T> callback)
		{
			OnceListener += callback;
		}

		public void RemoveListener(Action<T> callback)
		{
			Listener -= callback;
		}

		public override List<Type> GetTypes()
		{
			List<Type> temp = new List<Type>();
			temp.Add(typeof(T));
			return temp;
		}

		public void Dispatch(T type1)
		{
			Listener(type1);
			OnceListener(type1);
			OnceListener = (type) => {};
			// Boxes the argument into a one-element array for BaseSignal's own dispatch.
			object[] param = new object[1]{type1};
			base.Dispatch (param);
		}
	}

	public class Signal<T, U> : BaseSignal
	{
		public Signal ()
		{
		}

		public event Action<T, U> Listener = (type1, type2) => {};

		public event Action<T, U> OnceListener = (type1, type2) => {};

		public void AddListener(Action<T, U> callback)
		{
			Listener += callback;
		}

		public void AddOnce(Action<T, U> callback)
		{
			OnceListener += callback;
		}

		public void RemoveListener(Action<T, U> callback)
		{
			Listener -= callback;
		}

		public override List<Type> GetTypes()
		{
			List<Type> temp = new List<Type>();
			temp.Add(typeof(T));
			temp.Add(typeof(U));
			return temp;
		}

		public void Dispatch(T type1, U type2)
		{
			Listener(type1, type2);
			OnceListener(type1, type2);
			OnceListener = (type11, type22) => {};
			object[] param = new object[2]{type1, type2};
			// With a single object[] argument Dispatch(T, U) is not applicable, so this call
			// resolves to BaseSignal's array overload.
			Dispatch(param);
		}
	}

	public class Signal<T, U, V> : BaseSignal
	{
		public Signal ()
		{
		}

		public event Action<T, U, V> Listener = (type1, type2, type3) => {};

		public event Action<T, U, V> OnceListener = (type1, type2, type3) => {};

		public void AddListener(Action<T, U, V> callback)
		{
			Listener += callback;
		}

		public void AddOnce(Action<T, U, V> callback)
		{
			OnceListener += callback;
		}

		public void RemoveListener(Action<T, U, V> callback)
		{
			Listener -= callback;
		}

		public override List<Type> GetTypes()
		{
			List<Type> temp = new List<Type>();
			temp.Add(typeof(T));
			temp.Add(typeof(U));
			temp.Add(typeof(V));
			return temp;
		}

		public void Dispatch(T type1, U type2, V type3)
		{
			Listener(type1, type2, type3);
			OnceListener(type1, type2, type3);
			OnceListener = (type11, type22, type33) => {};
			object[] param = new object[3]{type1, type2, type3};
			Dispatch(param);
		}
	}

	public class Signal<T, U, V, W> : BaseSignal
	{
		public Signal ()
		{
		}

		public event Action<T, U, V, W> Listener = (type1, type2, type3, type4) => {};

		public event Action<T, U, V, W> OnceListener = (type1, type2, type3, type4) => {};

		public void AddListener(Action<T, U, V, W> callback)
		{
			Listener += callback;
		}

		public void AddOnce(Action<T, U, V, W> callback)
		{
			OnceListener += callback;
		}

		public void RemoveListener(Action<T, U, V, W> callback)
		{
			Listener -= callback;
		}

		public override List<Type> GetTypes()
		{
			List<Type> temp = new List<Type>();
			temp.Add(typeof(T));
			temp.Add(typeof(U));
			temp.Add(typeof(V));
			temp.Add(typeof(W));
			return temp;
		}

		public void Dispatch(T type1, U type2, V type3, W type4)
		{
			Listener(type1, type2, type3, type4);
			OnceListener(type1, type2, type3, type4);
			// Same order as above: a throwing listener leaves the once listeners registered.
			OnceListener = (type11, type22, type33, type44) => {};
			object[] param = new object[4]{type1, type2, type3, type4};
			Dispatch(param);
		}
	}
}
