// A stand-in for the Unity engine: objects, components, the scene graph and the script base class.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	/// <summary>Compares equal to null, and tests false, once destroyed.</summary>
	public class Object {
		public string name;
		internal bool destroyed;

		public static bool operator ==(Object a, Object b) {
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		internal Object Clone() { return (Object)MemberwiseClone(); }

		/// <summary>Copies a GameObject with its children and components; references inside the copy point into the copy.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = Engine.Copy((GameObject)original, null, map);
			foreach (Component c in map.Values.OfType<Component>()) {
				for (System.Type t = c.GetType(); t != typeof(Object); t = t.BaseType) {
					foreach (System.Reflection.FieldInfo f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly)) {
						object value = f.GetValue(c);
						if (value is Object o && map.TryGetValue(o, out Object mapped)) { f.SetValue(c, mapped); }
					}
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Awaken(copy);
			return copy;
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object o) { Engine.destroyQueue.Add(o); }

		public static void DontDestroyOnLoad(Object o) {
			GameObject go = o as GameObject ?? ((Component)o).gameObject;
			go.kept = true;
		}
	}

	public class Component : Object {
		internal GameObject owner;
		internal bool awoken, started;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } }
		public Rigidbody2D rigidbody2D { get { return owner.rigidbody2D; } }
		public Renderer renderer { get { return owner.renderer; } }
		public Collider2D collider2D { get { return owner.collider2D; } }
		public GUITexture guiTexture { get { return owner.guiTexture; } }
		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return owner.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return owner.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	/// <summary>Its messages (Awake, Start, Update, FixedUpdate, OnTriggerEnter2D, OnMouseUpAsButton) are found by name, whatever their access.</summary>
	public class MonoBehaviour : Behaviour {
		/// <summary>Calls the method by name after the given seconds of scaled time.</summary>
		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Call { owner = this, name = methodName, at = Time.time + time }); }

		/// <summary>Runs to its first yield now; `yield return null` resumes next frame, WaitForSeconds after scaled time.</summary>
		public void StartCoroutine(IEnumerator routine) { Engine.Advance(new Engine.Routine { owner = this, body = routine }); }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		/// <summary>Set by the host for an object that stands outside the scene, as a prefab does.</summary>
		public bool isPrefab;
		internal bool kept;
		public bool activeSelf { get; internal set; } = true;
		public readonly Transform transform = new Transform();
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform.owner = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public void SetActive(bool value) {
			activeSelf = value;
			Engine.Awaken(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.owner = this;
			components.Add(c);
			Engine.Awaken(this);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public T GetComponentInChildren<T>() where T : Component { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() where T : Component {
			return components.OfType<T>().Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		/// <summary>Sends a message to every script on this object, as the engine does for a click (OnMouseUpAsButton).</summary>
		public void SendMessage(string methodName, object value = null) {
			foreach (Component c in components.ToArray()) { Engine.Send(c, methodName, value); }
		}

		public static GameObject Find(string name) { return Engine.Active().FirstOrDefault(go => go.name == name); }
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.Active().FirstOrDefault(go => go.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Active().Where(go => go.tag == tag).ToArray(); }
	}

	/// <summary>A child's position follows its parent's, its offset scaled by the parent's scale.</summary>
	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>Keeps the world position, as the engine does.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				if (parentTransform is object) { parentTransform.children.Remove(this); }
				parentTransform = value;
				if (value is object) { value.children.Add(this); }
				position = p;
			}
		}

		public Vector3 lossyScale { get { return parent is null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }

		public Vector3 position {
			get { return parent is null ? localPosition : parent.position + Vector3.Scale(localPosition, parent.lossyScale); }
			set {
				if (parent is null) { localPosition = value; return; }
				Vector3 d = value - parent.position, s = parent.lossyScale;
				localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
			}
		}

		public Transform FindChild(string name) { return children.FirstOrDefault(t => t.gameObject.name == name); }
	}
}
