// Stand-in for Unity's built-in components (rendering, text, camera, particles, audio, colliders, animation): state is stored and read back, nothing is drawn or played.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material material;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class MeshRenderer : Renderer { }

	// The console stands for the screen: a new text is shown as "<object name>: <text>".
	public class TextMesh : Component
	{
		string shown;
		public Color color = Color.white;
		public float characterSize = 1;
		public string text { get { return shown; } set { shown = Engine.Show(this, shown, value); } }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public Rect rect = new Rect(0, 0, 1, 1);
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission { get; set; } = true;
		public void Play() { }
		public void Stop() { }
		public void Clear() { }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public void Play() { }
		public void Play(ulong delay) { }
		public void Stop() { }
	}

	public class Collider2D : Behaviour { }
	public class BoxCollider2D : Collider2D { }
	public class CircleCollider2D : Collider2D { }
	public class PolygonCollider2D : Collider2D { }

	public class CanvasRenderer : Component
	{
		public void SetAlpha(float alpha) { }
	}

	// No controller asset: parameters are stored, and the current state is the last one played.
	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		string state;
		public float speed = 1;

		public void SetInteger(string name, int value) { values[name] = value; }
		public int GetInteger(string name) { object v; return values.TryGetValue(name, out v) ? (int)v : 0; }
		public void SetBool(string name, bool value) { values[name] = value; }
		public bool GetBool(string name) { object v; return values.TryGetValue(name, out v) && (bool)v; }
		public void SetFloat(string name, float value) { values[name] = value; }
		/// <summary>
		/// In this stub the trigger stays set until ResetTrigger; Unity clears it when a transition
		/// uses it.
		/// </summary>
		public void SetTrigger(string name) { values[name] = true; }
		public void ResetTrigger(string name) { values.Remove(name); }
		/// <summary>
		/// In this stub the layer and the time are ignored; Unity starts the state on that layer at
		/// that point.
		/// </summary>
		public void Play(string stateName, int layer = -1, float normalizedTime = 0) { state = stateName; }
		public void PlayInFixedTime(string stateName, int layer = -1, float fixedTime = 0) { state = stateName; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { name = state }; }
	}

	public struct AnimatorStateInfo
	{
		internal string name;
		public bool IsName(string name) { return this.name == name; }
	}

	public class StateMachineBehaviour : Object
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	// Legacy animation: any clip name gives a state.
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationClip clip;
		public AnimationState this[string name] { get { AnimationState s; if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState(); return s; } }
		/// <summary>
		/// In this stub any name gives a new blank clip; Unity gives null for a clip the Animation
		/// does not have.
		/// </summary>
		public AnimationClip GetClip(string name) { return Resources.Blank<AnimationClip>(name); }
		public void Play(string animation) { }
		public void Stop() { }
		public void Stop(string name) { }
	}

	public class AnimationState
	{
		public float time;
	}

	public class AnimationClip : Object { }
}
