// Stand-in for Unity's object model: Object, Component, Behaviour, MonoBehaviour, GameObject, Transform, RectTransform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal string _name;
		[NonSerialized] internal bool destroyed;

		// A component's name is its GameObject's name.
		public string name
		{
			get { return this is Component c ? c.gameObject._name : _name; }
			set { if (this is Component c) c.gameObject._name = value; else _name = value; }
		}

		public static void Destroy(Object obj)
		{
			// In this stub a component is marked destroyed at once and stays in its object's list;
			// Unity removes it at the end of the frame.
			if (obj is GameObject g) Engine.doomed.Add(g);
			else if (!(obj is null)) obj.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			Transform t = (target as GameObject ?? ((Component)target).gameObject).transform;
			while (t.parent != null) t = t.parent;
			t.gameObject.kept = true;
		}

		/// <summary>
		/// In this stub only a GameObject can be copied, and any other object fails the cast; Unity
		/// also copies a component along with its GameObject and returns the copied component.
		/// </summary>
		public static Object Instantiate(Object original) { return Engine.Clone((GameObject)original); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

		// Unity's ==: a destroyed object equals null.
		public static bool operator ==(Object a, Object b)
		{
			if (a is null || a.destroyed) return b is null || b.destroyed;
			return !(b is null) && ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;
		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
		public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutine(routine); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool live, kept;
		internal bool activeSelf = true;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }

		// A live object is in the scene; an asset template (Resources) is not.
		internal GameObject(string name, bool live)
		{
			_name = name;
			Attach(typeof(Transform));
			if (this.live = live) Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		internal bool activeInHierarchy { get { return activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { set { SetActive(value); } }

		public void SetActive(bool value)
		{
			activeSelf = value;
			Engine.AwakeTree(this);
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(g => g._name == name && g.activeInHierarchy);
		}

		// Adding a Transform kind replaces the object's transform (done before any child is attached).
		internal Component Attach(Type type)
		{
			Component c;
			Engine.constructing = true;	// Unity refuses Resources.Load from a constructor or field initialiser
			try { c = (Component)Activator.CreateInstance(type, true); }
			catch (System.Reflection.TargetInvocationException e) { throw e.InnerException; }
			finally { Engine.constructing = false; }
			c.go = this;
			if (c is Transform && components.Count > 0) components[0] = c;
			else components.Add(c);
			return c;
		}

		public Component AddComponent(Type componentType)
		{
			Component c = Attach(componentType);
			Engine.AwakeTree(this);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public T GetComponent<T>() { foreach (Component c in components) if (c is T t) return t; return default(T); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		// Self first, then the active descendants.
		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			foreach (Transform k in transform.children)
				if (found == null && k.gameObject.activeSelf) found = k.gameObject.GetComponentInChildren<T>();
			return found;
		}
	}

	public class Transform : Component
	{
		[NonSerialized] internal Transform parentT;
		[NonSerialized] internal List<Transform> children = new List<Transform>();
		/// <summary>
		/// In this stub these are plain fields, so position and localPosition are not kept in step
		/// with each other or with the parent, as they are in Unity.
		/// </summary>
		public Vector3 position, localPosition, localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentT; }
			set
			{
				parentT?.children.Remove(this);
				parentT = value;
				value?.children.Add(this);
			}
		}

		// A direct child by exact name.
		public Transform FindChild(string name) { return children.FirstOrDefault(k => k.gameObject._name == name); }
		public Transform GetChild(int index) { return children[index]; }
		public int childCount { get { return children.Count; } }
		/// <summary>
		/// Does nothing in this stub; Unity rotates the transform.
		/// </summary>
		public void Rotate(Vector3 eulerAngles) { }
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}
}
