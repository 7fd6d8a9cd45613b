// Stand-in for the Unity engine, the host program of the game's scripts (not rebuilt): only what
// the scripts call, plus Host, the part the engine plays itself (frame step, scene, prefabs, pointer).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool isNull(Object o) { return o is null || o.destroyed; }
		public static implicit operator bool(Object o) { return !isNull(o); }
		public static bool operator ==(Object a, Object b) { return isNull(a) ? isNull(b) : !isNull(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object && this == (Object)other; }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// Copies a GameObject with its children and components; references that lead inside the
		/// copied hierarchy are pointed at the copy.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			// Only a GameObject can be copied here, and a component passed in fails the cast;
			// Unity instead copies the component's whole GameObject and returns the copied
			// component.
			GameObject copy = ((GameObject)original).copy(map);
			foreach (Object o in map.Values)
				(o as Component)?.remap(map);
			copy.name = original.name + "(Clone)";
			copy.transform.localPosition = position;
			// No Awake is sent, here or anywhere else in this engine; Unity calls Awake on each
			// new active behaviour before its OnEnable.
			if (copy.active)
				copy.sendTree("OnEnable");
			return copy;
		}

		/// Takes effect at the end of the frame.
		public static void Destroy(Object obj) { Host.destroyQueue.Add(obj); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		internal Component copy(GameObject owner)
		{
			// The copy is shallow, so a list or other reference field that is not an Object is
			// shared by original and copy; Unity gives the copy its own copies of serialized lists
			// and arrays.
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			if (c is MonoBehaviour m)
				m.started = false;
			return c;
		}

		internal void remap(Dictionary<Object, Object> map)
		{
			Func<Object, Object> find = o => o is not null && map.TryGetValue(o, out Object k) ? k : o;
			for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.GetValue(this) is Object o)
						f.SetValue(this, find(o));
					else if (f.GetValue(this) is Object[] a) {
						Array b = (Array)a.Clone();
						for (int i = 0; i < a.Length; i++)
							b.SetValue(find(a[i]), i);
						f.SetValue(this, b);
					}
				}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool active = true;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Host.roots.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }
		bool inScene { get { return transform.parent is null ? Host.roots.Contains(this) : transform.parent.gameObject.inScene; } }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			if (inScene && activeInHierarchy)
				Host.send(c, "OnEnable");
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (inScene && was != activeInHierarchy)
				sendTree(value ? "OnEnable" : "OnDisable");
		}

		public static GameObject Find(string name)
		{
			return Host.sceneObjects().FirstOrDefault(go => (name.Contains("/") ? go.path() : go.name) == name);
		}

		/// <summary>
		/// An undefined tag simply gives no match here; Unity throws for a tag that is not defined
		/// in the project.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.sceneObjects().Where(go => go.tag == tag).ToArray(); }

		public static GameObject FindGameObjectWithTag(string tag) { return Host.sceneObjects().FirstOrDefault(go => go.tag == tag); }

		string path() { return transform.parent is null ? name : transform.parent.gameObject.path() + "/" + name; }

		/// This object and its descendants that are active in the hierarchy, parents first.
		internal IEnumerable<GameObject> tree()
		{
			if (!active)
				yield break;
			yield return this;
			foreach (Transform child in transform.children.ToArray())
				foreach (GameObject go in child.gameObject.tree())
					yield return go;
		}

		internal void sendTree(string method)
		{
			foreach (GameObject go in tree().ToArray())
				foreach (Component c in go.components.ToArray())
					Host.send(c, method);
		}

		internal GameObject copy(Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(name) { tag = tag, layer = layer, active = active };
			go.transform.localPosition = transform.localPosition;
			go.transform.localScale = transform.localScale;
			map[this] = go;
			map[transform] = go.transform;
			foreach (Component c in components.Where(c => c != transform))
				go.components.Add((Component)(map[c] = c.copy(go)));
			foreach (Transform child in transform.children)
				child.gameObject.copy(map).transform.parent = go.transform;
			return go;
		}

		internal void destroyNow()
		{
			if (inScene) {
				if (activeInHierarchy)
					sendTree("OnDisable");
				sendTree("OnDestroy");
			}
			markDestroyed();
			if (transform.parent is null)
				Host.roots.Remove(this);
			else
				transform.parent.children.Remove(transform);
		}

		void markDestroyed()
		{
			destroyed = true;
			foreach (Component c in components)
				c.destroyed = true;
			foreach (Transform child in transform.children)
				child.gameObject.markDestroyed();
		}
	}

	/// No rotation: world position and scale follow the parents' positions and scales.
	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform is null)
					Host.roots.Remove(gameObject);
				else
					parentTransform.children.Remove(this);
				// localPosition is kept, so the world position follows the new parent; Unity's
				// parent setter keeps the world position and recomputes localPosition.
				parentTransform = value;
				if (value is null)
					Host.roots.Add(gameObject);
				else
					value.children.Add(this);
			}
		}

		public Vector3 lossyScale { get { return parentTransform is null ? localScale : scale(parentTransform.lossyScale, localScale); } }

		public Vector3 position {
			get { return parentTransform is null ? localPosition : parentTransform.position + scale(parentTransform.lossyScale, localPosition); }
			set {
				Vector3 s = parentTransform is null ? Vector3.one : parentTransform.lossyScale;
				Vector3 d = parentTransform is null ? value : value - parentTransform.position;
				localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
			}
		}

		static Vector3 scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

		public int childCount { get { return children.Count; } }
		/// <summary>
		/// Only a direct child's exact name is matched; Unity's Transform.Find also takes a path
		/// such as a/b.
		/// </summary>
		public Transform Find(string name) { return children.FirstOrDefault(c => c.gameObject.name == name); }
		public Transform FindChild(string name) { return Find(name); }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	/// The engine's own part: what Unity does by itself and the host (the example, the tests) asks
	/// for. The game's scripts never call it.
	public static class Host
	{
		internal static List<GameObject> roots = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		/// One frame: Start for behaviours not yet started, the gestures, Update, then the deferred destroys.
		public static void Step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			List<MonoBehaviour> live = sceneObjects().SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(m => m.enabled).ToList();
			foreach (MonoBehaviour m in live.Where(m => !m.started)) {
				m.started = true;
				send(m, "Start");
			}
			TouchKit.update();
			EasyTouch.update();
			foreach (MonoBehaviour m in live.Where(m => m && m.gameObject.activeInHierarchy))
				send(m, "Update");
			while (destroyQueue.Count > 0) {
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				// A destroyed component is only marked and stays in its object's component list,
				// so GetComponent may still return it; Unity removes it from the object.
				if (o is GameObject go && !go.destroyed)
					go.destroyNow();
				else
					o.destroyed = true;
			}
		}

		/// Unloads the scene: every object in it is destroyed.
		public static void Clear()
		{
			foreach (GameObject go in roots.ToArray())
				go.destroyNow();
			destroyQueue.Clear();
		}

		/// Registers the prefab that Resources.Load returns for path; a prefab is not in the scene.
		public static void Prefab(string path, GameObject prefab)
		{
			roots.Remove(prefab);
			prefabs[path] = prefab;
		}

		/// Moves the pointer (a mouse or one finger) and presses or releases it.
		public static void Pointer(float x, float y, bool pressed)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.pressed = pressed;
		}

		internal static IEnumerable<GameObject> sceneObjects() { return roots.ToArray().SelectMany(go => go.tree()); }

		internal static void send(Component c, string method)
		{
			if (c is MonoBehaviour m && m.enabled)
				m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(m, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public static class Resources
	{
		public static Object Load(string path) { return Load(path, typeof(GameObject)); }

		/// The registered prefab, else a blank placeholder named after the path's last part.
		public static Object Load(string path, Type type)
		{
			// A missing path gives a new blank object rather than null, which is what Unity's
			// Resources.Load returns when nothing is at the path.
			if (Host.prefabs.TryGetValue(path, out GameObject prefab))
				return prefab;
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (type == typeof(AudioClip))
				return new AudioClip { name = name };
			GameObject blank = new GameObject(name);
			Host.roots.Remove(blank);
			return blank;
		}
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }
		internal static bool pressed;
		/// <summary>
		/// The button number is ignored, so every button reads as the one pointer; Unity reports
		/// each mouse button separately.
		/// </summary>
		public static bool GetMouseButton(int button) { return pressed; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	/// One world unit is one screen pixel.
	public class Camera : Behaviour
	{
		public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
		public Ray ScreenPointToRay(Vector3 position) { return new Ray { origin = position, direction = new Vector3(0, 0, 1) }; }
		internal static Camera inScene { get { return Host.sceneObjects().Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c); } }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return string.Format("({0:F1}, {1:F1})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public struct Bounds
	{
		public Vector3 min, max;
		public Bounds(Vector3 center, Vector3 size) { min = center - size * 0.5f; max = center + size * 0.5f; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	public static class Mathf
	{
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static float Abs(float f) { return Math.Abs(f); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	/// Scenes are not written and no browser opens: LoadLevel and OpenURL record what was asked.
	public static class Application
	{
		public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game");
		public static NetworkReachability internetReachability;
		public static void LoadLevel(string name) { ServiceLog.Add("Application.LoadLevel " + name); }
		public static void OpenURL(string url) { ServiceLog.Add("Application.OpenURL " + url); }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Screen
	{
		public static float dpi;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Nothing plays here, so nothing pauses; the call is only recorded.
		/// </summary>
		public void Pause() { ServiceLog.Add("AudioSource.Pause"); }
	}

	public class Texture : Object { }
}
