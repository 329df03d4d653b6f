// Stand-in for the Unity engine: objects, components, behaviours, coroutines and the frame loop.
// No rendering; one static world that the host fills with scenes and steps frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static bool operator ==(Object a, Object b) { return Alive(a) ? ReferenceEquals(a, b) : !Alive(b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return Alive(o); }
		public override bool Equals(object o) { return this == o as Object; }
		public override int GetHashCode() { return base.GetHashCode(); }
		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		/// <summary>
		/// The cast means passing a component throws here, while Unity copies the component's
		/// object and returns the copied component.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			Transform t = ((GameObject)original).transform;
			return Instantiate(original, t.position, t.rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Copy(null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object o) { if (o) World.doomed.Add(o); }

		/// <summary>
		/// A component passed here is ignored, while Unity keeps that component's game object.
		/// </summary>
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject g = o as GameObject;
			if (g) g.keep = true;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			GameObject[] live = World.Live();
			if (typeof(T) == typeof(GameObject)) return live.Cast<T>().ToArray();
			return live.SelectMany(g => g.components).OfType<T>().ToArray();
		}

		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		// Stand-in: a prefab that the host makes stays out of the scene until Instantiate copies it in.
		public bool isPrefab;
		internal bool keep;
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			World.objects.Add(this);
		}

		internal bool live { get { return activeSelf && !destroyed && (transform.parent == null ? !isPrefab : transform.parent.gameObject.live); } }

		public static GameObject Find(string name) { return World.Live().FirstOrDefault(g => g.name == name); }

		/// <summary>
		/// Only sets the flag; Unity also calls OnEnable or OnDisable on the object's behaviours.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		/// <summary>
		/// No Awake or OnEnable runs here. Unity calls Awake at once, while in this stub the first
		/// call a behaviour gets is Start, on the next Step in which its object is live.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		/// <summary>
		/// Includes components on inactive children, which Unity leaves out by default.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return components.OfType<T>().Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		/// <summary>
		/// A method name that no behaviour has is silently skipped, while Unity by default requires
		/// a receiver and logs an error.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				b.Call(methodName, value);
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		internal GameObject Copy(Transform parent)
		{
			GameObject g = new GameObject(name) { tag = tag, layer = layer, activeSelf = activeSelf };
			g.transform.localPosition = transform.localPosition;
			g.transform.localRotation = transform.localRotation;
			g.transform.localScale = transform.localScale;
			g.transform.Attach(parent);
			foreach (Component c in components)
				if (!(c is Transform)) g.components.Add(c.CopyTo(g));
			foreach (Transform t in transform.children.ToArray())
				t.gameObject.Copy(g.transform);
			return g;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Camera camera { get { return gameObject.camera; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }

		internal virtual Component CopyTo(GameObject g)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = g;
			return c;
		}
	}

	public class MonoBehaviour : Component
	{
		class Routine
		{
			public IEnumerator body;
			public string name;
			public int frame;
			public float until;
			public bool endOfFrame;
		}

		static Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
		internal bool started;
		List<Routine> routines = new List<Routine>();

		public static void print(object message) { Console.WriteLine(message); }

		public void StartCoroutine(IEnumerator routine) { Run(new Routine { body = routine }); }

		public void StartCoroutine(string methodName, object value = null)
		{
			Run(new Routine { body = (IEnumerator)Call(methodName, value), name = methodName });
		}

		public void StopCoroutine(string methodName) { routines.RemoveAll(r => r.name == methodName); }

		internal object Call(string methodName, object value = null)
		{
			Tuple<Type, string> key = Tuple.Create(GetType(), methodName);
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return null;
			try
			{
				return m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
				return null;
			}
		}

		void Run(Routine r)
		{
			if (r.body == null) return;
			routines.Add(r);
			Advance(r);
		}

		void Advance(Routine r)
		{
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Console.Error.WriteLine(e); more = false; }
			if (!more)
			{
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.endOfFrame = r.body.Current is WaitForEndOfFrame;
			r.frame = World.frame + (r.endOfFrame ? 0 : 1);
			r.until = Time.time + (wait == null ? 0 : wait.seconds);
		}

		internal void Resume(bool endOfFrame)
		{
			foreach (Routine r in routines.ToArray())
				if (routines.Contains(r) && r.endOfFrame == endOfFrame && r.frame <= World.frame && Time.time >= r.until - 0.0001f)
					Advance(r);
		}

		internal override Component CopyTo(GameObject g)
		{
			MonoBehaviour b = (MonoBehaviour)base.CopyTo(g);
			b.routines = new List<Routine>();
			b.started = false;
			return b;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }

	public class HideInInspector : Attribute { }

	public class Transform : Component
	{
		public Vector3 localPosition, localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				Attach(value);
				position = p;
				rotation = r;
				localScale = value == null ? s : Vector3.Scale(s, value.lossyScale.Inverse());
			}
		}

		internal void Attach(Transform p)
		{
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = p;
			if (p != null) p.children.Add(this);
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		internal Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }

		public Vector3 up { get { return rotation * Vector3.up; } }

		public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }

		public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }

		Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

		Vector3 InverseTransformPoint(Vector3 p) { return Vector3.Scale(Quaternion.Inverse(rotation) * (p - position), lossyScale.Inverse()); }
	}

	static class World
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		internal static int frame, load = -1;

		internal static GameObject[] Live() { return objects.Where(g => g.live).ToArray(); }

		static MonoBehaviour[] Behaviours() { return Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray(); }

		internal static void Step()
		{
			Physics2D.Step();
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && b.gameObject.live)
				{
					b.started = true;
					b.Call("Start");
				}
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.gameObject.live) b.Call("Update");
			foreach (MonoBehaviour b in Behaviours()) b.Resume(false);
			foreach (MonoBehaviour b in Behaviours()) b.Resume(true);
			Input.EndFrame();
			Object[] list = doomed.ToArray();
			doomed.Clear();
			foreach (Object o in list) Kill(o);
			if (load >= 0) Load();
			frame++;
		}

		static void Kill(Object o)
		{
			if (o.destroyed) return;
			GameObject g = o as GameObject;
			if (!ReferenceEquals(g, null))
			{
				foreach (Transform t in g.transform.children.ToArray()) Kill(t.gameObject);
				g.transform.Attach(null);
				foreach (Component c in g.components.ToArray()) Kill(c);
				objects.Remove(g);
			}
			else
			{
				Component c = (Component)o;
				MonoBehaviour b = c as MonoBehaviour;
				// OnDestroy reaches only behaviours whose Start ran, while Unity calls it on any
				// behaviour that was awake, even before its Start.
				if (!ReferenceEquals(b, null) && b.started) b.Call("OnDestroy");
				c.gameObject.components.Remove(c);
			}
			o.destroyed = true;
		}

		static void Load()
		{
			int level = load;
			load = -1;
			foreach (GameObject g in objects.ToArray())
				if (!g.destroyed && g.transform.parent == null && !g.keep) Kill(g);
			Application.loadedLevel = level;
			Application.sceneBuilder(level);
		}
	}
}
