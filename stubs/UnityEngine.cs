// Stand-in for the Unity engine (not rebuilt): the API members the game's scripts call, a registry of live objects,
// the frame loop (Awake, OnEnable, Start, Update, FixedUpdate, camera render callbacks, coroutines) and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("example")]

namespace UnityEngine
{
	public class Object
	{
		public string name = "";
		internal bool destroyed;
		internal float destroyAt = -1;
		public static implicit operator bool(Object o) => o is not null && !o.destroyed;

		/// <summary>
		/// Casts to GameObject, so passing a Component throws here, unlike Unity, which clones
		/// components too.
		/// </summary>
		public static Object Instantiate(Object original) => ((GameObject)original).Clone(null);

		/// <summary>
		/// The rotation is ignored in this stub, while Unity applies it to the clone.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject go = ((GameObject)original).Clone(null);
			go.transform.position = position;
			return go;
		}

		public static void Destroy(Object obj, float t = 0)
		{
			if (obj) obj.destroyAt = Time.time + t;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true, prefab;
		public Transform transform;

		public GameObject(string name = "GameObject", params Type[] types)
		{
			this.name = name;
			transform = (Transform)AddComponent(types.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
			foreach (Type t in types) if (t != typeof(RectTransform)) AddComponent(t);
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Matches by name only, unlike Unity, which treats a name containing '/' as a path through
		/// the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g && g.name == name && !g.prefab && g.activeInHierarchy);

		/// <summary>
		/// Deactivating calls no OnDisable here, unlike Unity.
		/// </summary>
		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			if (activeInHierarchy) Engine.Enable(this);
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && c);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			if (transform != null && !Engine.loading && activeInHierarchy && !prefab) Engine.Awake(c);
			return c;
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject go = (GameObject)MemberwiseClone();
			go.components = new List<Component>();
			go.prefab = false;
			go.destroyAt = -1;
			Engine.objects.Add(go);
			foreach (Component c in components)
			{
				Component copy = c.Copy();
				copy.gameObject = go;
				go.components.Add(copy);
				if (c == transform) go.transform = (Transform)copy;
			}
			go.transform.children = new List<Transform>();
			go.transform._parent = null;
			if (parent != null) go.transform.SetParent(parent, false);
			foreach (Transform child in transform.children) child.gameObject.Clone(go.transform);
			if (parent == null && go.activeInHierarchy) Engine.Enable(go);
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;
		public Transform transform => gameObject.transform;
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		internal virtual Component Copy()
		{
			Component c = (Component)MemberwiseClone();
			c.awoken = c.started = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float waitUntil;
		internal int frame;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Returns nothing here, while Unity returns a Coroutine handle.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = this, routine = routine };
			if (Engine.Step(co)) Engine.coroutines.Add(co);
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		internal Transform _parent;
		public Vector3 localPosition, localEulerAngles, localScale = new Vector3(1, 1, 1);

		public Transform parent { get => _parent; set => SetParent(value, true); }
		public Transform root => _parent == null ? this : _parent.root;
		public int childCount => children.Count;
		public Transform Find(string n) => children.FirstOrDefault(c => c.gameObject.name == n);

		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 world = position;
			_parent?.children.Remove(this);
			_parent = p;
			p?.children.Add(this);
			if (worldPositionStays) position = world;
		}

		public Vector3 position
		{
			// Adds only the parent's position and ignores the parent's rotation and scale, unlike
			// Unity's world transform.
			get => _parent == null ? localPosition : _parent.position + localPosition;
			set => localPosition = _parent == null ? value : value - _parent.position;
		}

		public Vector3 eulerAngles
		{
			get => _parent == null ? localEulerAngles : _parent.eulerAngles + localEulerAngles;
			set => localEulerAngles = _parent == null ? value : value - _parent.eulerAngles;
		}

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			eulerAngles = new Vector3(-Mathf.Atan2(d.y, (float)Math.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}

		internal override Component Copy()
		{
			Transform t = (Transform)base.Copy();
			t.children = new List<Transform>();
			return t;
		}
	}

	public class RectTransform : Transform
	{
	}

	public class Camera : Behaviour
	{
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		internal float playedAt = float.MinValue;
		/// <summary>
		/// Counts as playing for one second after Play whatever the clip, unlike Unity, which
		/// follows the clip's length.
		/// </summary>
		public bool isPlaying => Time.time - playedAt < 1;
		public void Play() => playedAt = Time.time;
		public void Stop() => playedAt = float.MinValue;
	}

	public class Animation : Behaviour
	{
		internal float playedAt = float.MinValue;
		public bool isPlaying => Time.time - playedAt < 0.5f;
		public void Play() => playedAt = Time.time;
		/// <summary>
		/// The animation name is ignored in this stub.
		/// </summary>
		public void Play(string animation) => Play();
		public void Stop() => playedAt = float.MinValue;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// Adds nothing in this stub, unlike Unity, which adds the required component along with
		/// the script.
		/// </summary>
		public RequireComponent(Type type) { }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1);
		public static Color black => new Color(0, 0, 0);
		public static Color green => new Color(0, 1, 0);
		public static Color red => new Color(1, 0, 0);
		public static Color Lerp(Color a, Color b, float t) => new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
	}

	public static class Mathf
	{
		public const float Rad2Deg = 57.29578f;
		public static int RoundToInt(float f) => (int)Math.Round(f, MidpointRounding.ToEven);
		public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
		public static float PingPong(float t, float length) => length - Math.Abs(t % (2 * length) - length);
	}

	public static class Time
	{
		public static float time, deltaTime;
	}

	public static class Random
	{
		internal static System.Random rng = new System.Random();
		public static int Range(int min, int max) => rng.Next(min, max);
		public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
	}

	public enum KeyCode { Escape, F12, Space }

	public static class Input
	{
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>(), next = new HashSet<KeyCode>();
		public static void Press(KeyCode key) => next.Add(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool anyKey => down.Count > 0;
		/// <summary>
		/// Always false and 0 in this stub, while Unity reports real mouse buttons and axes.
		/// </summary>
		public static bool GetMouseButton(int button) => false;
		public static float GetAxis(string axisName) => 0;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static bool hasQuit;
		public static string persistentDataPath = System.IO.Path.Combine(AppContext.BaseDirectory, "save"), dataPath = System.IO.Path.Combine(AppContext.BaseDirectory, "data");
		public static void Quit() => hasQuit = true;
	}

	public struct Resolution
	{
		public int width, height;
	}

	public static class Screen
	{
		public static int width = 1920, height = 1080;
		public static bool fullScreen = true;
		public static Resolution currentResolution => new Resolution { width = fullScreen ? width : 1920, height = fullScreen ? height : 1080 };
		public static Resolution[] resolutions => new[] { (1024, 768), (1280, 720), (1600, 900), (1920, 1080) }
			.Select(r => new Resolution { width = r.Item1, height = r.Item2 }).ToArray();

		public static void SetResolution(int w, int h, bool fullscreen)
		{
			width = w;
			height = h;
			fullScreen = fullscreen;
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory here, while Unity's PlayerPrefs persist between runs.
		/// </summary>
		internal static Dictionary<string, object> values = new Dictionary<string, object>();
		public static void SetInt(string key, int value) => values[key] = value;
		public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out object v) ? (int)v : defaultValue;
		public static void SetString(string key, string value) => values[key] = value;
		public static string GetString(string key) => values.TryGetValue(key, out object v) ? (string)v : "";
		public static bool HasKey(string key) => values.ContainsKey(key);
	}

	public static class RenderSettings
	{
		public static Color ambientLight = Color.white;
	}

	// The engine part of the stand-in: what the host (example/) drives.
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Component> pending = new List<Component>();
		internal static bool loading;
		static int frameCount;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static IEnumerable<GameObject> Objects => objects.Where(g => g && !g.prefab);

		public static GameObject Prefab(GameObject go)
		{
			go.prefab = true;
			foreach (Transform c in go.transform.children) Prefab(c.gameObject);
			return go;
		}

		internal static object Call(Component c, string method)
		{
			if (!methods.TryGetValue((c.GetType(), method), out MethodInfo m))
				methods[(c.GetType(), method)] = m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			try
			{
				return m?.Invoke(c, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
				return null;
			}
		}

		internal static void Awake(Component c)
		{
			if (!c.awoken)
			{
				c.awoken = true;
				Call(c, "Awake");
			}
			if (c is Behaviour b && b.enabled) Call(c, "OnEnable");
		}

		internal static void Enable(GameObject go)
		{
			if (go.prefab || loading) return;
			foreach (Component c in go.components.ToList()) Awake(c);
			foreach (Transform t in go.transform.children.ToList()) if (t.gameObject.active) Enable(t.gameObject);
		}

		internal static bool Step(Coroutine co)
		{
			if (!co.owner) return false;
			try
			{
				if (!co.routine.MoveNext()) return false;
			}
			catch (Exception e)
			{
				Debug.Log(e);
				return false;
			}
			co.waitUntil = co.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
			co.frame = frameCount;
			return true;
		}

		static IEnumerable<MonoBehaviour> Live() => objects.ToList().Where(g => g && !g.prefab && g.activeInHierarchy)
			.SelectMany(g => g.components.ToList()).OfType<MonoBehaviour>().Where(b => b && b.enabled && b.gameObject.activeInHierarchy);

		public static void Frame(float dt = 1 / 60f)
		{
			Input.down = Input.next;
			Input.next = new HashSet<KeyCode>();
			Time.deltaTime = dt;
			Time.time += dt;
			frameCount++;
			foreach (MonoBehaviour b in Live().Where(b => !b.started))
			{
				b.started = true;
				if (Call(b, "Start") is IEnumerator e) b.StartCoroutine(e);
			}
			foreach (string m in new[] { "FixedUpdate", "Update" })
				foreach (MonoBehaviour b in Live().Where(b => b.started)) Call(b, m);
			foreach (Coroutine co in coroutines.ToList())
				if (co.frame < frameCount && co.waitUntil <= Time.time && !Step(co)) coroutines.Remove(co);
			foreach (GameObject cam in objects.Where(g => g.GetComponent(typeof(Camera)) && g.activeInHierarchy).ToList())
				foreach (string m in new[] { "OnPreRender", "OnPostRender" })
					foreach (Component c in cam.components.OfType<Behaviour>().Where(c => c.enabled).ToList()) Call(c, m);
			foreach (Object o in objects.SelectMany(g => g.components.Cast<Object>().Prepend(g)).ToList())
				if (o.destroyAt >= 0 && o.destroyAt <= Time.time) Kill(o);
			objects.RemoveAll(g => g.destroyed);
			if (SceneManagement.SceneManager.next != null) LoadNow();
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds * 60); i++) Frame();
		}

		static void Kill(Object o)
		{
			o.destroyed = true;
			if (o is GameObject g)
			{
				foreach (Component c in g.components) c.destroyed = true;
				foreach (Transform t in g.transform.children.ToList()) Kill(t.gameObject);
				g.transform._parent?.children.Remove(g.transform);
			}
			else ((Component)o).gameObject.components.Remove((Component)o);
		}

		static void LoadNow()
		{
			string scene = SceneManagement.SceneManager.next;
			SceneManagement.SceneManager.next = null;
			foreach (Object o in objects.SelectMany(g => g.components.Cast<Object>().Prepend(g))) o.destroyed = true;
			objects.Clear();
			coroutines.Clear();
			loading = true;
			SceneManagement.SceneManager.scenes[scene]();
			loading = false;
			foreach (GameObject g in objects.Where(g => g.transform.parent == null && g.activeInHierarchy).ToList()) Enable(g);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static string next;
		public static void LoadScene(string sceneName) => next = sceneName;
	}
}

namespace UnityEngine.EventSystems
{
	internal class EventSystem
	{
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = Color.black;
	}

	public class Sprite : Object
	{
	}

	public class Image : Behaviour
	{
		public Color color = Color.white;
		public Sprite sprite;
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
		public Action onValueChanged;

		internal void Set<T>(ref T field, T value)
		{
			if (Equals(field, value)) return;
			field = value;
			onValueChanged?.Invoke();
		}
	}

	public class Button : Selectable
	{
	}

	public class Toggle : Selectable
	{
		bool _isOn;
		public bool isOn { get => _isOn; set => Set(ref _isOn, value); }
	}

	public class Slider : Selectable
	{
		float _value;
		public float value { get => _value; set => Set(ref _value, value); }
	}

	public class Scrollbar : Selectable
	{
		/// <summary>
		/// This is a plain field here; Unity's Scrollbar clamps value to 0..1 and raises
		/// onValueChanged.
		/// </summary>
		public float value;
	}

	public class InputField : Selectable
	{
		public string text = "";
		public bool isFocused;
	}

	public class Dropdown : Selectable
	{
		public class OptionData
		{
			public string text;
			public OptionData(string text) { this.text = text; }
		}

		public List<OptionData> options = new List<OptionData>();
		int _value;
		public bool expanded;

		public int value
		{
			get => _value;
			set => Set(ref _value, Math.Max(0, Math.Min(value, options.Count - 1)));
		}

		public void Hide() => expanded = false;
	}
}
