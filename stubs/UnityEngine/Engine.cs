/*
 * Stand-in for the Unity engine (the 4.6 API), which is not on these machines: only the members
 * that the game's scripts call, and a headless host (Engine) that builds scenes, runs fixed 0.02 s
 * frames and feeds input, as Unity does. It draws nothing and plays nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity, Object does not override ==, so a destroyed object or component still compares
	/// non-null here; only the internal destroyed flag marks it.
	/// </summary>
	public class Object
	{
		public string name;
		internal bool destroyed;

		// Copies the object with its components, field values and children into the running scene.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<object, object>();
			// Only a GameObject can be passed here; Unity also accepts a component and clones its
			// object, but this cast throws for one.
			var copy = Engine.Clone((GameObject)original, null, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var c in map.Values.OfType<Component>())
				for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						var v = f.GetValue(c);
						object m;
						if (v != null && map.TryGetValue(v, out m))
							f.SetValue(c, m);
						else if (v is Material)
							f.SetValue(c, new Material { color = ((Material)v).color });
					}
			return copy;
		}
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			var c = obj as Component;
			// Destroying a component here removes its whole GameObject, unlike Unity, which
			// removes only that component.
			Engine.destroys.Add(Tuple.Create(c != null ? c.gameObject : (GameObject)obj, Time.time + t));
		}
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Any string is accepted as a tag here, unlike Unity, which throws when a tag is not
		/// defined in the project.
		/// </summary>
		public string tag = "Untagged";
		public bool prefab;	// host: outside the running scene, for Instantiate only
		public Transform transform;
		internal bool active = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		/// <summary>
		/// Only the flag changes here: no OnEnable or OnDisable runs, as they would in Unity.
		/// </summary>
		public void SetActive(bool value) { active = value; }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parentT == null ? !prefab : transform.parentT.gameObject.activeInHierarchy); }
		}
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.GetComponent<Rigidbody2D>(); } }
		public Collider2D collider2D { get { return gameObject.GetComponent<Collider2D>(); } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public ParticleSystem particleSystem { get { return gameObject.GetComponent<ParticleSystem>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		internal Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine) { Engine.Step(new Engine.Routine { owner = this, it = routine }); }
		public void StopAllCoroutines() { Engine.routines.RemoveAll(r => r.owner == this); }
	}

	// A child keeps its offset from its parent, so it follows the parent's position.
	public class Transform : Component
	{
		internal Vector3 local;
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();
		public Quaternion rotation;
		public Vector3 position
		{
			get { return parentT == null ? local : parentT.position + local; }
			set { local = parentT == null ? value : value - parentT.position; }
		}
		public Transform parent
		{
			get { return parentT; }
			set
			{
				var p = position;
				if (parentT != null) parentT.children.Remove(this);
				parentT = value;
				if (value != null) value.children.Add(this);
				position = p;
			}
		}
		/// <summary>
		/// These axes are fixed whatever the rotation, unlike Unity, where right and up turn with
		/// the transform.
		/// </summary>
		public Vector3 right { get { return new Vector3(1, 0, 0); } }
		public Vector3 up { get { return new Vector3(0, 1, 0); } }
	}

	public class Rigidbody2D : Component
	{
		/// <summary>
		/// Only velocity moves a body here: there is no gravity, unlike Unity's default gravity
		/// scale of 1, and angularVelocity never turns anything.
		/// </summary>
		public Vector2 velocity;
		public float angularVelocity;
	}

	// A box trigger of the size the host sets, around its object's position.
	public class Collider2D : Behaviour
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public class Material { public Color color = new Color(1, 1, 1, 1); }
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}
	public class ParticleSystem : Component { public Color startColor; }
	public class AudioSource : Component { public void Play() { } }
	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	public struct Quaternion { public static Quaternion identity; }

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 right { get { return new Vector2(1, 0); } }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return a + -b; }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static readonly Color red = new Color(1, 0, 0, 1), yellow = new Color(1, 0.92f, 0.016f, 1),
			blue = new Color(0, 0, 1, 1), grey = new Color(0.5f, 0.5f, 0.5f, 1), gray = grey,
			cyan = new Color(0, 1, 1, 1), green = new Color(0, 1, 0, 1);
	}

	public static class Random
	{
		static System.Random r = new System.Random();
		public static int seed { set { r = new System.Random(value); } }
		/// <summary>
		/// max is never returned here, unlike Unity's float Range, whose max is inclusive.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)r.NextDouble() * (max - min); }
		public static int Range(int min, int max) { return min < max ? r.Next(min, max) : min; }
	}

	public static class Mathf
	{
		public static float Repeat(float t, float length) { return t - (float)Math.Floor(t / length) * length; }
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
	}

	public static class Time
	{
		public static float time, deltaTime;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum KeyCode { None, LeftControl }
	public struct Touch { public Vector2 position; }
	public static class Input
	{
		public static int touchCount { get { return Engine.touches.Count; } }
		public static Touch GetTouch(int index) { return new Touch { position = Engine.touches[index] }; }
		public static bool GetKeyDown(KeyCode key) { return Engine.key == key; }
		public static bool GetMouseButton(int button) { return button == 0 && (Engine.mouse || Engine.touches.Count > 0); }
	}

	// An orthographic camera of size 5 at the origin.
	public class Camera
	{
		public static Camera main = new Camera();
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return new Vector3((p.x / Screen.width - 0.5f) * 10f * Screen.width / Screen.height, (p.y / Screen.height - 0.5f) * 10f, 0);
		}
	}
	public static class Screen
	{
		public static int width = 800, height = 480, sleepTimeout;
	}
	public static class SleepTimeout { public const int NeverSleep = -1; }

	// Kept in memory; Save writes them to a file that is read back on the next run.
	public static class PlayerPrefs
	{
		/// <summary>
		/// Only ints are kept here, unlike Unity's PlayerPrefs, which also stores floats and
		/// strings.
		/// </summary>
		static string file = Path.Combine(Path.GetTempPath(), "PlayerPrefs.txt");
		static Dictionary<string, int> prefs;
		public static string path { get { return file; } set { file = value; prefs = null; } }
		static Dictionary<string, int> Prefs
		{
			get
			{
				if (prefs == null)
					prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(kv => kv[0], kv => int.Parse(kv[1])) : new Dictionary<string, int>();
				return prefs;
			}
		}
		public static int GetInt(string key) { int v; Prefs.TryGetValue(key, out v); return v; }
		public static void SetInt(string key, int value) { Prefs[key] = value; }
		public static void DeleteAll() { Prefs.Clear(); }
		public static void Save() { File.WriteAllLines(file, Prefs.Select(kv => kv.Key + "=" + kv.Value)); }
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		public static bool quitting;	// host: Quit was asked
		internal static string next;
		public static void LoadLevel(string name) { next = name; }
		public static void Quit() { quitting = true; }
	}

	// The host's side: scenes by name, frames, input.
	public static class Engine
	{
		public const float step = 0.02f;
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static List<GameObject> objects = new List<GameObject>();
		public static List<Vector2> touches = new List<Vector2>();	// fingers down, in screen pixels
		public static bool mouse;	// button 0 held
		public static KeyCode key;	// down for the next frame
		internal class Routine { public MonoBehaviour owner; public IEnumerator it; public float wake; }
		internal static List<Routine> routines = new List<Routine>();
		internal static List<Tuple<GameObject, float>> destroys = new List<Tuple<GameObject, float>>();
		static HashSet<Tuple<Collider2D, Collider2D>> contacts = new HashSet<Tuple<Collider2D, Collider2D>>();
		static Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
		static int frame;

		// An empty world at time 0, as at the program's start; statics of the scripts stay.
		public static void Reset()
		{
			frame = 0;
			Time.time = 0;
			touches.Clear();
			mouse = false;
			key = KeyCode.None;
			Application.quitting = false;
			Load("");
		}

		// Removes the scene's objects and builds the scene registered under that name.
		public static void Load(string name)
		{
			Application.next = null;
			objects.Clear();
			routines.Clear();
			destroys.Clear();
			contacts.Clear();
			Application.loadedLevelName = name;
			if (name != "") scenes[name]();
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / step); i > 0; i--) Frame();
		}

		public static void Frame()
		{
			Time.time = ++frame * step;
			Time.deltaTime = step;
			var all = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (var b in all)
				if (b.enabled && !b.started && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Call(b, "Start");
				}
			// FixedUpdate runs exactly once per frame here; Unity may run it zero or several times
			// in one frame.
			Each("FixedUpdate");
			Physics();
			Each("Update");
			foreach (var r in routines.ToList())
				if (!routines.Contains(r)) continue;
				else if (!r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (Time.time >= r.wake - 0.001f) Step(r);
			foreach (var d in destroys.ToList())
				if (Time.time >= d.Item2 - 0.001f)
				{
					destroys.Remove(d);
					Kill(d.Item1);
				}
			if (Application.next != null) Load(Application.next);
		}

		// Presses the button as a finger would: its listener runs only while it is shown and interactable.
		public static void Click(UI.Button b)
		{
			if (b.interactable && b.gameObject.activeInHierarchy && b.onClick != null) b.onClick();
		}

		// The first active object of the running scene with that name, or null.
		public static GameObject Find(string name) { return objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }

		internal static GameObject Clone(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			var go = new GameObject(src.name) { tag = src.tag, active = src.active };
			go.transform.parentT = parent;
			if (parent != null) parent.children.Add(go.transform);
			go.transform.local = src.transform.local;
			go.transform.rotation = src.transform.rotation;
			map[src] = go;
			map[src.transform] = go.transform;
			foreach (var c in src.components.Where(c => !(c is Transform)))
			{
				var k = c.Copy();
				if (k is Behaviour) ((Behaviour)k).started = false;
				go.components.Add(k);
				map[c] = k;
			}
			foreach (var ch in src.transform.children) Clone(ch.gameObject, go.transform, map);
			return go;
		}

		// Runs a coroutine up to its next yield, and sets when it resumes.
		internal static void Step(Routine r)
		{
			if (!r.it.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			var w = r.it.Current as WaitForSeconds;
			r.wake = Time.time + (w != null ? w.seconds : step);
			if (!routines.Contains(r)) routines.Add(r);
		}

		static void Each(string message)
		{
			foreach (var b in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
				if (b.enabled && b.started && b.gameObject.activeInHierarchy) Call(b, message);
		}

		static void Call(Component c, string message, params object[] args)
		{
			var key = Tuple.Create(c.GetType(), message);
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(c, args);
		}

		static void Send(Collider2D to, string message, Collider2D other)
		{
			foreach (var b in to.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(b, message, other);
		}

		// Moves rigidbodies by their velocity, then sends trigger messages for boxes that begin or stop overlapping.
		static void Physics()
		{
			var live = objects.Where(o => o.activeInHierarchy).ToList();
			foreach (var o in live)
			{
				var rb = o.GetComponent<Rigidbody2D>();
				if (rb != null) o.transform.position = o.transform.position + (Vector3)(rb.velocity * step);
			}
			// Triggers fire here between any two enabled boxes, even when neither has a
			// Rigidbody2D, unlike Unity 2D, which needs a rigidbody on at least one.
			var cols = live.Select(o => o.GetComponent<Collider2D>()).Where(c => c != null && c.enabled).ToList();
			var now = new HashSet<Tuple<Collider2D, Collider2D>>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Vector3 a = cols[i].transform.position, b = cols[j].transform.position;
					if (Math.Abs(a.x - b.x) * 2 < cols[i].size.x + cols[j].size.x && Math.Abs(a.y - b.y) * 2 < cols[i].size.y + cols[j].size.y)
					{
						var pair = Tuple.Create(cols[i], cols[j]);
						now.Add(pair);
						if (contacts.Contains(pair)) continue;
						Send(pair.Item1, "OnTriggerEnter2D", pair.Item2);
						Send(pair.Item2, "OnTriggerEnter2D", pair.Item1);
					}
				}
			foreach (var p in contacts.Where(p => !now.Contains(p) && !p.Item1.gameObject.destroyed && !p.Item2.gameObject.destroyed))
			{
				Send(p.Item1, "OnTriggerExit2D", p.Item2);
				Send(p.Item2, "OnTriggerExit2D", p.Item1);
			}
			contacts = now;
		}

		static void Kill(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (var ch in go.transform.children) Kill(ch.gameObject);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
		public Color color;
	}
	public class Image : Component { public Color color; }
	/// <summary>
	/// value is not clamped here; Unity's Slider clamps it to its minimum and maximum, which
	/// default to 0 and 1.
	/// </summary>
	public class Slider : Component { public float value; }
	public class Button : Component
	{
		public bool interactable = true;
		public Action onClick;	// host: the listener the editor would wire
	}
}
