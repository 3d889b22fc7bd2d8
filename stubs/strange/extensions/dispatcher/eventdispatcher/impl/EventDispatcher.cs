// Stands for StrangeIoC's EventDispatcher and its event: keys compared by Equals, each listener held once.
using System;
using System.Collections.Generic;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace strange.extensions.dispatcher.eventdispatcher.impl
{
	public class EventDispatcher : IEventDispatcher
	{
		// Set on the context dispatcher only: its bound commands run before the listeners.
		internal CommandBinder commands;

		// Locked because the web socket dispatches from its own thread.
		readonly Dictionary<object, List<Delegate>> listeners = new Dictionary<object, List<Delegate>>();

		public void Dispatch(object eventType)
		{
			Dispatch(eventType, null);
		}

		public void Dispatch(object eventType, object data)
		{
			IEvent evt = new DispatchedEvent { type = eventType, target = this, data = data };
			if (commands != null)
				commands.Trigger(eventType, evt);
			Delegate[] now;
			lock (listeners)
			{
				if (!listeners.TryGetValue(eventType, out List<Delegate> list))
					return;
				now = list.ToArray();
			}
			// A copy, so listeners may add and remove; one removed meanwhile is skipped.
			foreach (Delegate callback in now)
			{
				lock (listeners)
					if (!listeners[eventType].Contains(callback))
						continue;
				if (callback is EventCallback withEvent)
					withEvent(evt);
				else
					((EmptyCallback)callback)();
			}
		}

		public void AddListener(object evt, EventCallback callback) { add(evt, callback); }
		public void AddListener(object evt, EmptyCallback callback) { add(evt, callback); }
		public void RemoveListener(object evt, EventCallback callback) { remove(evt, callback); }
		public void RemoveListener(object evt, EmptyCallback callback) { remove(evt, callback); }

		public void UpdateListener(bool toAdd, object evt, EventCallback callback)
		{
			if (toAdd) add(evt, callback); else remove(evt, callback);
		}

		public void UpdateListener(bool toAdd, object evt, EmptyCallback callback)
		{
			if (toAdd) add(evt, callback); else remove(evt, callback);
		}

		void add(object evt, Delegate callback)
		{
			lock (listeners)
			{
				if (!listeners.TryGetValue(evt, out List<Delegate> list))
					listeners[evt] = list = new List<Delegate>();
				if (!list.Contains(callback))
					list.Add(callback);
			}
		}

		void remove(object evt, Delegate callback)
		{
			lock (listeners)
				if (listeners.TryGetValue(evt, out List<Delegate> list))
					list.Remove(callback);
		}
	}

	// The event listeners and commands receive: the key and the data exactly as dispatched.
	public class DispatchedEvent : IEvent
	{
		public object type { get; set; }
		public IEventDispatcher target { get; set; }
		public object data { get; set; }
	}
}
