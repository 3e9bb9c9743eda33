// A stand-in for the Unity engine: the host's side (scenes, frames, the life cycle of scripts) and time, input and screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {
	/// <summary>
	/// What the host drives: it registers scenes in build order, loads one, sets input and runs frames.
	/// One frame: pending Starts; FixedUpdate and a physics step (not while timeScale is 0); Update; due
	/// Invokes and coroutines; Destroys; then a pending scene load.
	/// </summary>
	public static class Engine {
		/// <summary>
		/// Every frame here advances a fixed 0.02 s times timeScale and runs FixedUpdate once,
		/// unlike Unity, where deltaTime follows real frame time and FixedUpdate may run zero or
		/// several times per frame.
		/// </summary>
		public const float step = 0.02f;
		/// <summary>Set by Application.Quit: the host stops.</summary>
		public static bool quit;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Call> invokes = new List<Call>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static int loadedLevel, pendingLoad = -1;
		static int frame;
		static bool building;

		internal class Call { public Component owner; public string name; public float at; }
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public float at; public int frame; }

		public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

		public static string SceneName(int index) { return scenes[index].Key; }

		internal static int SceneIndex(int index) {
			if (index < 0 || index >= scenes.Count) { throw new ArgumentException("no scene at index " + index); }
			return index;
		}

		internal static int SceneIndex(string name) {
			int index = scenes.FindIndex(s => s.Key == name);
			if (index < 0) { throw new ArgumentException("no scene named " + name); }
			return index;
		}

		/// <summary>Every object of the scene, active or not, and those kept through loads.</summary>
		public static IEnumerable<GameObject> SceneObjects() { return objects.Where(InScene).ToArray(); }

		internal static IEnumerable<GameObject> Active() { return SceneObjects().Where(go => go.activeInHierarchy); }

		internal static IEnumerable<T> Active<T>() where T : Component { return Active().SelectMany(go => go.components.OfType<T>()).ToArray(); }

		static GameObject Root(GameObject go) { return go.transform.parent is null ? go : Root(go.transform.parent.gameObject); }

		static bool InScene(GameObject go) { return !go.destroyed && !Root(go).isPrefab; }

		/// <summary>Awake, once, for each component of an object that is first active in the scene.</summary>
		internal static void Awaken(GameObject go) {
			if (building || !InScene(go) || !go.activeInHierarchy) { return; }
			foreach (Component c in go.components.ToArray()) {
				if (!c.awoken) {
					c.awoken = true;
					Send(c, "Awake");
				}
			}
			foreach (Transform t in go.transform.children.ToArray()) { Awaken(t.gameObject); }
		}

		/// <summary>Calls the most-derived method of that name, whatever its access, if there is one.</summary>
		internal static void Send(Component c, string name, object value = null) {
			Type type = c.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo m)) {
				for (Type t = type; t != null && m == null; t = t.BaseType) {
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
				}
				methods[(type, name)] = m;
			}
			if (m == null) { return; }
			try {
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		internal static void Advance(Routine r) {
			if (!r.body.MoveNext()) { return; }
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.at = Time.time + (wait == null ? 0 : wait.seconds);
			r.frame = frame + 1;
			routines.Add(r);
		}

		internal static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map) {
			GameObject go = new GameObject(source.name) { tag = source.tag, layer = source.layer, activeSelf = source.activeSelf };
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localScale = source.transform.localScale;
			go.transform.rotation = source.transform.rotation;
			go.transform.parentTransform = parent;
			if (parent is object) { parent.children.Add(go.transform); }
			foreach (Component c in source.components.Where(c => !(c is Transform))) {
				Component k = (Component)c.Clone();
				k.owner = go;
				k.awoken = k.started = false;
				go.components.Add(k);
				map[c] = k;
			}
			foreach (Transform t in source.transform.children) { Copy(t.gameObject, go.transform, map); }
			return go;
		}

		static void Remove(GameObject go) {
			go.destroyed = true;
			foreach (Component c in go.components) { c.destroyed = true; }
			foreach (Transform t in go.transform.children) { Remove(t.gameObject); }
			objects.Remove(go);
		}

		/// <summary>Loads a scene now: everything not kept goes, the builder runs, then the Awakes.</summary>
		public static void Load(int index) {
			SceneIndex(index);
			foreach (GameObject go in objects.ToArray()) {
				if (Root(go).kept) { continue; }
				if (!Root(go).isPrefab) { Remove(go); }
				objects.Remove(go);
			}
			loadedLevel = index;
			Time.timeSinceLevelLoad = 0;
			building = true;
			try {
				scenes[index].Value();
			} finally {
				building = false;
			}
			foreach (GameObject go in objects.ToArray()) {
				if (go.transform.parent is null) { Awaken(go); }
			}
		}

		static void Each(string message) {
			foreach (GameObject go in Active()) {
				foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray()) {
					if (mb.started && mb.enabled && !mb.destroyed && go.activeInHierarchy) { Send(mb, message); }
				}
			}
		}

		public static void Frame() {
			frame++;
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			foreach (GameObject go in Active()) {
				foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray()) {
					if (mb.awoken && !mb.started && mb.enabled && go.activeInHierarchy) {
						mb.started = true;
						Send(mb, "Start");
					}
				}
			}
			if (Time.timeScale > 0) {
				Each("FixedUpdate");
				Physics2D.Step(Time.deltaTime);
			}
			Each("Update");
			foreach (Call call in invokes.ToArray()) {
				if (call.at <= Time.time) {
					invokes.Remove(call);
					if (!call.owner.destroyed) { Send(call.owner, call.name); }
				}
			}
			foreach (Routine r in routines.ToArray()) {
				if (r.frame <= frame && r.at <= Time.time) {
					routines.Remove(r);
					if (!r.owner.destroyed) { Advance(r); }
				}
			}
			foreach (Object o in destroyQueue.ToArray()) {
				if (o is GameObject go) {
					go.transform.parent?.children.Remove(go.transform);
					Remove(go);
				} else if (o is Component c) {
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
			}
			destroyQueue.Clear();
			Input.EndFrame();
			if (pendingLoad >= 0) {
				int index = pendingLoad;
				pendingLoad = -1;
				Load(index);
			}
		}

		/// <summary>Forgets every object, scene and timer, for a fresh start.</summary>
		public static void Reset() {
			foreach (GameObject go in objects.ToArray()) { Remove(go); }
			scenes.Clear();
			invokes.Clear();
			routines.Clear();
			destroyQueue.Clear();
			Physics2D.pairs.Clear();
			Input.Reset();
			Time.time = Time.timeSinceLevelLoad = 0;
			Time.timeScale = 1;
			loadedLevel = 0;
			pendingLoad = -1;
			quit = false;
		}
	}

	public static class Application {
		/// <summary>Set by the host.</summary>
		public static string persistentDataPath = "";
		public static int loadedLevel { get { return Engine.loadedLevel; } }
		public static string loadedLevelName { get { return Engine.SceneName(Engine.loadedLevel); } }
		/// <summary>Takes effect at the end of the frame; an unknown scene throws.</summary>
		public static void LoadLevel(int index) { Engine.pendingLoad = Engine.SceneIndex(index); }
		public static void LoadLevel(string name) { Engine.pendingLoad = Engine.SceneIndex(name); }
		/// <summary>
		/// Only raises a flag that the host checks between frames, and the current frame still
		/// finishes, unlike Unity, where Quit closes the player.
		/// </summary>
		public static void Quit() { Engine.quit = true; }
	}

	public static class Time {
		public static float deltaTime, time, timeSinceLevelLoad;
		public static float timeScale = 1;
	}

	public static class Screen {
		/// <summary>
		/// Fixed at whatever the host sets, unlike Unity, which reports the real display size.
		/// </summary>
		public static int width = 800, height = 480;
	}

	/// <summary>
	/// Only these five keys exist here, unlike Unity's KeyCode, which names many more.
	/// </summary>
	public enum KeyCode { Space, LeftArrow, RightArrow, LeftAlt, LeftControl }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Set by the host before each frame.</summary>
	public static class Input {
		public static Touch[] touches = new Touch[0];
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static HashSet<KeyCode> before = new HashSet<KeyCode>();

		public static void SetKey(KeyCode key, bool down) {
			if (down) { held.Add(key); } else { held.Remove(key); }
		}
		internal static void EndFrame() { before = new HashSet<KeyCode>(held); }
		internal static void Reset() {
			held.Clear();
			touches = new Touch[0];
			EndFrame();
		}

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !before.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !held.Contains(key) && before.Contains(key); }
		public static Touch GetTouch(int index) { return touches[index]; }
	}
}
