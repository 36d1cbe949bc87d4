// Stand-in for the Unity engine, which is not here and is not rebuilt: only the members that the
// game's scripts call, with the engine rules that they rely on. EngineLoop, at the bottom, is the
// engine's loop that a host drives; it is the one name here that Unity lacks.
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

		static bool Alive(Object o) => o is not null && !o.destroyed;
		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object other && this == other;
		public override int GetHashCode() => base.GetHashCode();
		internal Object Copy() => (Object)MemberwiseClone();

		public static Object Instantiate(Object original) => Clone(original, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone(original, position);

		static Object Clone(Object original, Vector3? position)
		{
			var source = Owner(original);
			var clone = source.Copy(null);
			if (position.HasValue) clone.transform.position = position.Value;
			foreach (var script in clone.Tree().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
				EngineLoop.Call(script, "Awake");
			return original is GameObject ? clone : clone.components[source.components.IndexOf((Component)original)];
		}

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj)
		{
			if (obj is not null) EngineLoop.toDestroy.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target) => Owner(target).Root.kept = true;

		static GameObject Owner(Object o) => o as GameObject ?? ((Component)o).gameObject;
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool asset, kept;
		public string tag = "Untagged";
		public int layer;
		public Transform transform => (Transform)components[0];
		public Renderer renderer => GetComponent<Renderer>();

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			EngineLoop.all.Add(this);
			Attach(new Transform());
		}

		internal GameObject Root => transform.parent is null ? this : transform.parent.gameObject.Root;
		internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));

		public T AddComponent<T>() where T : Component => (T)Attach(Activator.CreateInstance<T>(), true);

		internal Component Attach(Component c, bool awake = false)
		{
			c.owner = this;
			components.Add(c);
			if (c is MonoBehaviour script)
			{
				EngineLoop.scripts.Add(script);
				if (awake && !Root.asset) EngineLoop.Call(script, "Awake");
			}
			return c;
		}

		internal GameObject Copy(Transform parent)
		{
			var clone = new GameObject(name) { tag = tag, layer = layer };
			clone.transform.parent = parent;
			clone.transform.localPosition = transform.localPosition;
			clone.transform.localScale = transform.localScale;
			foreach (var c in components.Skip(1))
			{
				var copy = (Component)c.Copy();
				if (copy is MonoBehaviour script) script.started = false;
				clone.Attach(copy);
			}
			foreach (var child in transform.children.ToList()) child.gameObject.Copy(clone.transform);
			return clone;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		// Calls the method of that name on each script of the object, private or not.
		public void SendMessage(string methodName, object value = null)
		{
			// A method name that no script on the object defines is silently skipped here. Unity's
			// SendMessage by default reports an error when a message has no receiver.
			foreach (var script in components.OfType<MonoBehaviour>().ToList()) EngineLoop.Call(script, methodName, value);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject => owner;
		public Transform transform => owner.transform;
		public override string name { get => owner.name; set => owner.name = value; }
		public string tag { get => owner.tag; set => owner.tag = value; }
		public AudioSource audio => GetComponent<AudioSource>();
		public Collider2D collider2D => GetComponent<Collider2D>();
		public Renderer renderer => GetComponent<Renderer>();
		public T GetComponent<T>() where T : Component => owner.GetComponent<T>();
		public Component GetComponent(string type) => owner.GetComponent(type);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	// Positions only: no rotation, and scale does not reach the children.
	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal readonly List<Transform> children = new List<Transform>();
		Transform up;

		public Transform parent
		{
			get => up;
			set { up?.children.Remove(this); up = value; value?.children.Add(this); }
		}

		public Vector3 position
		{
			get => up is null ? localPosition : up.position + localPosition;
			set => localPosition = up is null ? value : value - up.position;
		}

		public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			var way = target - current;
			var distance = way.magnitude;
			return distance <= maxDistanceDelta || distance == 0 ? target : current + way * (maxDistanceDelta / distance);
		}

		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public class Texture2D : Object
	{
		/// <summary>
		/// Width and height are ignored, and the texture holds no pixels.
		/// </summary>
		public Texture2D(int width, int height) { }
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI
	{
		public static void Box(Rect position, string text, GUIStyle style) => EngineLoop.Boxes.Add((position, text, style.normal.background));
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Collider2D : Behaviour { }

	public class Animator : Behaviour
	{
		/// <summary>
		/// Only logs the value and drives no animation, unlike Unity's Animator, which feeds the
		/// parameter to its state machine.
		/// </summary>
		public void SetInteger(string name, int value) => EngineLoop.Say($"animation: {gameObject.name} {name} = {value}");
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		/// <summary>
		/// A plain field that takes any value, negatives included. Unity clamps AudioSource.volume
		/// to the range 0 to 1, and nothing here makes sound.
		/// </summary>
		public float volume = 1;
		bool playing;

		public void Play() { playing = true; EngineLoop.Say($"music: {clip?.name}"); }
		public void PlayOneShot(AudioClip clip) => EngineLoop.Say($"sound: {clip?.name}");

		public void Stop()
		{
			if (playing) EngineLoop.Say($"music stopped: {clip?.name}");
			playing = false;
		}
	}

	public struct ContactPoint2D
	{
		public Vector2 point;
	}

	public class Collision2D
	{
		public GameObject gameObject;
		public ContactPoint2D[] contacts;
		public Collision2D(GameObject other, Vector2 point) { gameObject = other; contacts = new[] { new ContactPoint2D { point = point } }; }
	}

	// Orthographic, 5 units half-height, over the Screen.
	public class Camera : Behaviour
	{
		/// <summary>
		/// Returns the first live object's camera of any tag, enabled or not. Unity's Camera.main
		/// returns the first enabled camera tagged "MainCamera".
		/// </summary>
		public static Camera main => EngineLoop.Objects.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c is not null);
		public float orthographicSize = 5;

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var d = position - transform.position;
			var k = Screen.height / (2 * orthographicSize);
			return new Vector3(d.x * k + Screen.width / 2f, d.y * k + Screen.height / 2f, d.z);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 by 480, while Unity reports the real screen or window size.
		/// </summary>
		public static int width => 800;
		public static int height => 480;
	}

	public static class Time
	{
		/// <summary>
		/// Set by each frame to its fixed step times timeScale, not measured from real time as in
		/// Unity.
		/// </summary>
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();
		public static int Range(int min, int max) => source.Next(min, max);
	}

	// In memory, as the phone's stored preferences.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key) => values.TryGetValue(key, out var v) ? v : 0;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
	}

	public static class Resources
	{
		public static Object Load(string path) => EngineLoop.resources.TryGetValue(path, out var o) ? o : null;
	}

	public static class Input
	{
		internal static bool pressed, released;
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) => button == 0 && pressed;
		public static bool GetMouseButtonUp(int button) => button == 0 && released;
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		internal static bool loading;

		// The scene is emptied at the end of the frame; the host then builds the new level.
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			loading = true;
			EngineLoop.Say($"level: {name}");
		}

		/// <summary>
		/// Only logs the address. Unity opens it in the system browser.
		/// </summary>
		public static void OpenURL(string url) => EngineLoop.Say($"url: {url}");
	}

	public static class EngineLoop
	{
		// What a person would see or hear, one line each.
		public static readonly List<string> Log = new List<string>();
		// The GUI boxes drawn in the last frame.
		public static readonly List<(Rect rect, string text, Texture2D background)> Boxes = new List<(Rect, string, Texture2D)>();
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		internal static readonly List<Object> toDestroy = new List<Object>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();

		// The scene's live objects, prefabs left out.
		public static List<GameObject> Objects => all.Where(g => !g.Root.asset).ToList();

		// A prefab: kept out of the scene, its scripts asleep, and handed out by Resources.Load.
		public static GameObject Prefab(string name)
		{
			var prefab = new GameObject(name) { asset = true };
			resources[name] = prefab;
			return prefab;
		}

		// A touch going down or up at a screen point, seen by Input in the next frame.
		public static void Touch(bool down, Vector3 at)
		{
			Input.mousePosition = at;
			if (down) Input.pressed = true; else Input.released = true;
		}

		public static void Frame(float step)
		{
			Time.deltaTime = step * Time.timeScale;
			Boxes.Clear();
			foreach (var s in Running()) if (!s.started) { s.started = true; Call(s, "Start"); }
			foreach (var s in Running()) if (s.started) Call(s, "Update");
			foreach (var s in Running()) if (s.started) Call(s, "OnGUI");
			Input.pressed = Input.released = false;
			var doomed = toDestroy.ToList();
			toDestroy.Clear();
			doomed.ForEach(Remove);
			if (Application.loading)
			{
				Application.loading = false;
				foreach (var g in Objects) if (g.transform.parent is null && !g.kept) Remove(g);
			}
		}

		public static void Reset()
		{
			all.ToList().ForEach(Remove);
			scripts.Clear();
			toDestroy.Clear();
			resources.Clear();
			Log.Clear();
			Boxes.Clear();
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1;
			Input.pressed = Input.released = false;
			Application.loadedLevelName = "";
			Application.loading = false;
		}

		static List<MonoBehaviour> Running() => scripts.Where(s => s.enabled && !s.owner.Root.asset).ToList();

		static void Remove(Object o)
		{
			if (o.destroyed) return;
			o.destroyed = true;
			if (o is Component c)
			{
				c.owner.components.Remove(c);
				scripts.Remove(c as MonoBehaviour);
				return;
			}
			var g = (GameObject)o;
			foreach (var child in g.transform.children.ToList()) Remove(child.gameObject);
			g.transform.parent = null;
			foreach (var part in g.components) { part.destroyed = true; scripts.Remove(part as MonoBehaviour); }
			all.Remove(g);
		}

		internal static void Say(string line)
		{
			Log.Add(line);
			Console.WriteLine(line);
		}

		// As the engine does, an error in a script is printed and the frame goes on.
		internal static void Call(MonoBehaviour script, string method, object value = null)
		{
			var m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try { m?.Invoke(script, m.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e) { Say($"error in {script.GetType().Name}.{method}: {e.InnerException?.Message}"); }
		}
	}
}
