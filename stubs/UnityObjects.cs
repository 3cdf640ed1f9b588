// Stand-in for the game engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with the engine's lifecycle messages and coroutines. Not a rebuilt
// engine: Host (UnityHost.cs) runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objName = "";
		public virtual string name { get { return objName; } set { objName = value; } }

		static bool Dead (Object o) { return (object)o == null || o.destroyed; }
		public static bool operator == (Object a, Object b) { return Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !Dead(o); }
		public override bool Equals (object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode () { return base.GetHashCode(); }
		public override string ToString () { return name; }

		public static Object Instantiate (Object original) { return Host.Clone(original); }
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			Object copy = Host.Clone(original);
			Transform t = copy is GameObject ? ((GameObject)copy).transform : ((Component)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}
		public static Object[] FindObjectsOfType (Type type) { return Host.Scene().SelectMany(g => g.comps).Where(c => type.IsInstanceOfType(c)).ToArray(); }
		public static void Destroy (Object obj) { Destroy(obj, 0); }
		public static void Destroy (Object obj, float t) { if (obj) Host.destroyQueue.Add(new KeyValuePair<Object, double>(obj, Host.clock + t)); }
		/// <summary>
		/// The root of the hierarchy is kept here even when the target is a child, while the engine
		/// warns that DontDestroyOnLoad only works for root objects and components on them.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) {
			GameObject go = target is Component ? ((Component)target).gameObject : (GameObject)target;
			go.transform.root.gameObject.keep = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> comps = new List<Component>();
		internal bool active = true, keep, isPrefab;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject () : this("New Game Object") { }
		public GameObject (string name) {
			this.name = name;
			transform = new Transform();
			transform.go = this;
			comps.Add(transform);
			Host.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		internal bool Live { get { return !destroyed && !transform.root.gameObject.isPrefab && activeInHierarchy; } }

		public void SetActive (bool value) {
			if (active == value) return;
			List<GameObject> tree = transform.Tree().Select(t => t.gameObject).Where(g => g.activeInHierarchy).ToList();
			active = value;
			if (value) tree = transform.Tree().Select(t => t.gameObject).Where(g => g.activeInHierarchy).ToList();
			if (transform.root.gameObject.isPrefab) return;
			foreach (GameObject g in tree)
				foreach (Component c in g.comps.ToArray())
					if (value) Host.Wake(c); else Host.Sleep(c);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent (Type type) {
			if (!Host.cloning)
				foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
					if (GetComponent(r.type) == null) AddComponent(r.type);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			comps.Add(c);
			if (c is MonoBehaviour) Host.behaviours.Add((MonoBehaviour)c);
			if (!Host.deferred && Live) Host.Wake(c);
			return c;
		}

		public Component GetComponent (Type type) { return comps.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
		public T GetComponent<T> () where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent (string type) { return comps.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type); }
		public T GetComponentInChildren<T> () where T : Component { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T> () where T : Component {
			return transform.Tree().Where(t => t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.comps).OfType<T>().Where(c => !c.destroyed).ToArray();
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		/// <summary>
		/// The name is compared whole here, while the engine reads a name containing slashes as a
		/// path through the hierarchy.
		/// </summary>
		public static GameObject Find (string name) { return Host.Scene().FirstOrDefault(g => g.name == name); }
		/// <summary>
		/// An undefined tag just gives null here, while the engine throws a UnityException for a
		/// tag that is not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) { return Host.Scene().FirstOrDefault(g => g.tag == tag); }

		/// <summary>
		/// Every primitive gets a BoxCollider in this stub, while the engine gives a sphere a
		/// SphereCollider, a capsule a CapsuleCollider, and a plane or quad a MeshCollider.
		/// </summary>
		public static GameObject CreatePrimitive (PrimitiveType type) {
			GameObject g = new GameObject(type.ToString());
			g.AddComponent<MeshFilter>();
			g.AddComponent<MeshRenderer>();
			g.AddComponent<BoxCollider>();
			return g;
		}
	}

	public class MissingReferenceException : Exception { public MissingReferenceException (string message) : base(message) { } }

	public class Component : Object
	{
		internal GameObject go;
		// As in the engine, a destroyed component no longer reaches its object.
		public GameObject gameObject { get { if (destroyed) throw new MissingReferenceException("The " + GetType().Name + " has been destroyed"); return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public Component GetComponent (Type type) { return go.GetComponent(type); }
		public T GetComponent<T> () where T : Component { return go.GetComponent<T>(); }
		public Component GetComponent (string type) { return go.GetComponent(type); }
		public T GetComponentInChildren<T> () where T : Component { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T> () where T : Component { return go.GetComponentsInChildren<T>(); }
		public Renderer renderer { get { return go.renderer; } }
		public Collider collider { get { return go.collider; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public Animation animation { get { return go.animation; } }
		public AudioSource audio { get { return go.audio; } }
		public ParticleSystem particleSystem { get { return go.particleSystem; } }
		// The engine's own components hear of their object coming to life here.
		internal virtual void OnLive () { }
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled {
			get { return on; }
			set {
				if (on == value) return;
				on = value;
				if (this is MonoBehaviour && go.Live && ((MonoBehaviour)this).awoken)
					Host.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine) { return Host.Start(this, routine, null); }
		public Coroutine StartCoroutine (string methodName) {
			IEnumerator routine = (IEnumerator)Host.Method(GetType(), methodName).Invoke(this, null);
			return Host.Start(this, routine, methodName);
		}
		public void StopCoroutine (string methodName) {
			foreach (Coroutine c in Host.coroutines.Where(c => c.owner == this && c.name == methodName)) c.done = true;
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string name;
		internal bool done;
		internal long frame;
		internal double wake;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public sealed class Transform : Component
	{
		Transform par;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent {
			get { return par; }
			set {
				Vector3 p = position; Quaternion r = rotation;
				if (par != null) par.children.Remove(this);
				par = value;
				if (par != null) par.children.Add(this);
				position = p; rotation = r;
			}
		}
		public Transform root { get { return par == null ? this : par.root; } }
		internal IEnumerable<Transform> Tree () { yield return this; foreach (Transform c in children.ToArray()) foreach (Transform t in c.Tree()) yield return t; }

		public Vector3 position {
			get { return par == null ? localPosition : par.position + par.rotation * localPosition; }
			set { localPosition = par == null ? value : Quaternion.Inverse(par.rotation) * (value - par.position); }
		}
		public Quaternion rotation {
			get { return par == null ? localRotation : par.rotation * localRotation; }
			set { localRotation = par == null ? value : Quaternion.Inverse(par.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }
		public void Rotate (float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
		public void LookAt (Transform target) {
			Vector3 d = target.position - position;
			if (d != Vector3.zero) rotation = Quaternion.LookRotation(d);
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute { public Type type; public RequireComponent (Type type) { this.type = type; } }
	public sealed class HideInInspector : Attribute { }
	public sealed class SerializeField : Attribute { }
	public sealed class ExecuteInEditMode : Attribute { }
	/// <summary>
	/// The item name is dropped in this stub, while the engine keeps it as the menu entry's label.
	/// </summary>
	public sealed class ContextMenu : Attribute { public ContextMenu (string itemName) { } }
}
