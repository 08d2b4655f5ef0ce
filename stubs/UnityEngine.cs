// Stand-in for the Unity engine (UnityEngine), which is not here: only the members that the scripts,
// the example and the tests call. Objects, components, their Awake/OnEnable/Start/OnDisable calls,
// coroutines, time and PlayerPrefs behave as the engine's do; what a player would see or hear prints
// one line. EngineHost is the host's part: it runs frames and clears all state between tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

namespace UnityEngine {

	public class Object {
		bool destroyed;

		public string name { get; set; }

		static bool Alive (Object obj) => !ReferenceEquals (obj, null) && !obj.destroyed;

		// As in the engine, a destroyed object equals null.
		public static implicit operator bool (Object obj) => Alive (obj);
		public static bool operator == (Object a, Object b) => Alive (a) || Alive (b) ? ReferenceEquals (a, b) : true;
		public static bool operator != (Object a, Object b) => !(a == b);

		/// <summary>
		/// Destruction takes effect at once here and sends no OnDisable or OnDestroy; Unity defers
		/// it to the end of the frame and sends those messages.
		/// </summary>
		public static void Destroy (Object obj) {
			if (!obj)
				return;
			obj.destroyed = true;
			if (obj is GameObject gameObject) {
				GameObject.all.Remove (gameObject);
				foreach (var component in gameObject.GetComponents<Component> ())
					Destroy (component);
			}
			if (obj is Component destroyedComponent)
				destroyedComponent.gameObject.Remove (destroyedComponent);
			MonoBehaviour.StopCoroutines (obj);
		}

		// There is one scene here, so nothing is ever unloaded.
		public static void DontDestroyOnLoad (Object target) {
		}

		public static T FindObjectOfType<T> () where T : Object =>
			GameObject.all.Where (gameObject => gameObject.activeSelf).SelectMany (gameObject => gameObject.GetComponents<T> ()).FirstOrDefault ();
	}

	public sealed class GameObject : Object {
		internal static readonly List<GameObject> all = new List<GameObject> ();
		readonly List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			all.Add (this);
		}

		public bool activeSelf { get; private set; } = true;

		public T AddComponent<T> () where T : Component, new() {
			var component = new T { gameObject = this, name = name };
			components.Add (component);
			if (component is MonoBehaviour script) {
				MonoBehaviour.pendingStart.Add (script);
				if (activeSelf)
					script.Enable ();
			}
			return component;
		}

		public T GetComponent<T> () => GetComponents<T> ().FirstOrDefault ();

		public T[] GetComponents<T> () => components.OfType<T> ().ToArray ();

		public void SetActive (bool value) {
			if (value == activeSelf)
				return;
			activeSelf = value;
			Console.WriteLine (name + (value ? " shown" : " hidden"));
			foreach (var script in GetComponents<MonoBehaviour> ()) {
				if (value)
					script.Enable ();
				else
					script.Disable ();
			}
		}

		internal void Remove (Component component) => components.Remove (component);
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		// Prints what a player sees change, and gives the new value to keep.
		internal T Changed<T> (T old, T value, string what) {
			if (!Equals (old, value))
				Console.WriteLine (name + " " + what + " " + value);
			return value;
		}
	}

	public class MonoBehaviour : Component {
		internal static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour> ();
		internal static readonly List<Coroutine> routines = new List<Coroutine> ();
		bool awake;

		public Coroutine StartCoroutine (IEnumerator routine) {
			var running = new Coroutine { owner = this, body = routine };
			routines.Add (running);
			running.Step ();
			return running;
		}

		public void StopCoroutine (Coroutine routine) => routine.done = true;

		public static void print (object message) => Debug.Log (message);

		internal void Enable () {
			if (!awake) {
				awake = true;
				Call ("Awake");
			}
			if (this)
				Call ("OnEnable");
		}

		// The engine stops the coroutines of an object that is hidden.
		internal void Disable () {
			Call ("OnDisable");
			StopCoroutines (this);
		}

		internal static void StopCoroutines (Object owner) =>
			routines.ForEach (routine => routine.done |= ReferenceEquals (routine.owner, owner));

		internal void Call (string method) =>
			GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke (this, BindingFlags.DoNotWrapExceptions, null, null, null);
	}

	public sealed class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator body;
		internal float resumeAt;
		internal bool done;

		/// <summary>
		/// Only WaitForSeconds delays a step here; any other yielded value, a Coroutine included,
		/// resumes at the next frame, where Unity would wait for that coroutine to finish.
		/// </summary>
		internal void Step () {
			if (!body.MoveNext ())
				done = true;
			else
				resumeAt = Time.time + (body.Current is WaitForSeconds wait ? wait.seconds : 0);
		}
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Mathf {
		public static int Min (int a, int b) => System.Math.Min (a, b);
	}

	public static class Time {
		public static float time { get; internal set; }
	}

	public static class EngineHost {
		/// <summary>
		/// Runs one frame of the given length: pending Start methods of active objects, then the
		/// coroutines that are due.
		/// </summary>
		public static void RunFrame (float seconds) {
			Time.time += seconds;
			foreach (var script in MonoBehaviour.pendingStart.ToArray ()) {
				if (!script || script.gameObject.activeSelf) {
					MonoBehaviour.pendingStart.Remove (script);
					if (script)
						script.Call ("Start");
				}
			}
			foreach (var routine in MonoBehaviour.routines.ToArray ()) {
				if (!routine.done && routine.resumeAt <= Time.time)
					routine.Step ();
			}
			MonoBehaviour.routines.RemoveAll (routine => routine.done);
		}

		/// <summary>
		/// Destroys every object and clears time, PlayerPrefs and the ad SDKs, as a fresh start.
		/// </summary>
		public static void Reset () {
			foreach (var gameObject in GameObject.all.ToArray ())
				Object.Destroy (gameObject);
			MonoBehaviour.pendingStart.Clear ();
			MonoBehaviour.routines.Clear ();
			Time.time = 0;
			PlayerPrefs.values.Clear ();
			Advertisement.initialized = false;
			Advertisement.adsAvailable = true;
			RewardBasedVideoAd.Instance = new RewardBasedVideoAd ();
		}
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in memory and only as ints; Unity also keeps floats and strings and
		/// saves them between runs.
		/// </summary>
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0) => values.TryGetValue (key, out var value) ? value : defaultValue;

		public static void SetInt (string key, int value) => values [key] = value;

		public static bool HasKey (string key) => values.ContainsKey (key);
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine (message);
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color gray => new Color (0.5f, 0.5f, 0.5f);
		public static Color white => new Color (1, 1, 1);

		public override string ToString () => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
	}

	public enum PlayMode { StopSameLayer, StopAll }

	public class AnimationClip : Object {
	}

	public class Animation : Component {
		readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip> ();
		string playing;

		public void AddClip (AnimationClip clip, string newName) => clips [newName] = clip;

		public AnimationClip GetClip (string clipName) => clips.TryGetValue (clipName, out var clip) ? clip : null;

		/// <summary>
		/// A clip never ends here, so IsPlaying stays true until another clip is played; in Unity
		/// it turns false when a clip that does not loop finishes.
		/// </summary>
		public bool IsPlaying (string clipName) => playing == clipName;

		public bool Play (string clipName, PlayMode mode = PlayMode.StopSameLayer) {
			if (GetClip (clipName) == null)
				return false;
			playing = clipName;
			Console.WriteLine (name + " plays " + clipName);
			return true;
		}
	}

	public class Animator : Component {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public void PlayOneShot (AudioClip clip) => Console.WriteLine (name + " plays " + clip.name);
	}

	public class Collider : Component {
	}

	public class BoxCollider : Collider {
	}

	public class CapsuleCollider : Collider {
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		/// <summary>
		/// The type argument is ignored, so no component is added; Unity adds the required
		/// component along with the script.
		/// </summary>
		public RequireComponent (Type requiredComponent) {
		}
	}
}
