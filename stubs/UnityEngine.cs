// Stand-in for the Unity engine's scripting API (namespace UnityEngine): a frame loop with no
// drawing, no assets, no sound and box colliders only. Engine is the host side that the example
// and the tests drive: it plays frames, feeds taps and keys, and empties the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static List<Action> later = new List<Action>();

		public static IReadOnlyList<GameObject> Objects => objects;

		internal static void Add(GameObject go) => objects.Add(go);

		// What a plug-in's native side answers arrives on the next frame.
		internal static void Later(Action answer) => later.Add(answer);

		static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		public static void Frame()
		{
			Time.frameCount++;
			// Each frame advances game time by exactly timeScale/60 s, so wait 1 plays 60 frames
			// of 1/60 s; Unity measures the real frame time.
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			var answers = later;
			later = new List<Action>();
			foreach (var answer in answers) Run(answer);
			foreach (var b in Behaviours()) if (b.gameObject.active && !b.awake) b.Wake();
			foreach (var b in Behaviours())
				if (b.gameObject.active && b.awake && b.enabled && !b.started) { b.started = true; b.Call("Start"); }
			foreach (var b in Behaviours()) if (b.gameObject.active && b.started && b.enabled) b.Call("Update");
			foreach (var c in coroutines.ToList()) if (!c.done && c.Ready()) c.Step();
			coroutines.RemoveAll(c => c.done);
			foreach (var go in objects.ToList()) if (go.active) (go.GetComponent(typeof(Animation)) as Animation)?.Step();
			Input.Clear();
		}

		public static void Play(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds * 60); i++) Frame();
		}

		public static void Tap(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.down = true;
			Frame();
			Input.up = true;
			Frame();
		}

		public static void KeyUp(KeyCode key)
		{
			Input.keyUp = key;
			Frame();
		}

		public static void Reset()
		{
			foreach (var go in objects.ToList()) go.active = false;
			objects.Clear();
			coroutines.Clear();
			later.Clear();
			Input.Clear();
			Time.time = Time.deltaTime = Time.frameCount = 0;
			Time.timeScale = 1;
			PlayerPrefs.Reset();
			TwitterAndroid.loggedIn = false;
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			// An inactive owner gets null with no message; Unity logs an error that the coroutine
			// could not start.
			if (!owner.gameObject.active) return null;
			var c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			c.Step();
			return c;
		}

		internal static void Stop(MonoBehaviour owner)
		{
			foreach (var c in coroutines.Where(c => c.owner == owner)) c.done = true;
		}

		// As the engine does, an error in a script is logged and the frame goes on.
		internal static void Run(Action call)
		{
			try { call(); }
			catch (Exception e) { Debug.LogError(e is TargetInvocationException t ? t.InnerException : e); }
		}
	}

	public class Object
	{
		public string name;

		/// <summary>
		/// Only a null reference is false here; Unity's operator also gives false for a destroyed
		/// object.
		/// </summary>
		public static implicit operator bool(Object o) => o != null;

		public static Object Instantiate(Object original)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			// A shallow copy: a cloned GameObject shares its component list and is not in the
			// scene, while Unity copies components and children into the scene.
			return (Object)original.MemberwiseClone();
		}
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject => (T)Activator.CreateInstance(typeof(T), true);
	}

	public static class Resources
	{
		// The stand-in ships no assets.
		public static Object Load(string path, Type systemTypeInstance) => null;
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool isActive = true;
		/// <summary>
		/// Any string is accepted as a tag, here and in FindWithTag, which then gives null; Unity
		/// throws for a tag not defined in the project.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Add(this);
		}

		public bool active
		{
			get => isActive;
			set
			{
				if (value == isActive) return;
				isActive = value;
				foreach (var b in components.OfType<MonoBehaviour>().ToList())
				{
					if (value && !b.awake) b.Wake();
					else if (value && b.enabled)
					{
						b.Call("OnEnable");
						if (b.started && GetComponent(typeof(Renderer))) b.Call("OnBecameVisible");
					}
					else if (!value)
					{
						if (b.awake && b.enabled) b.Call("OnDisable");
						Engine.Stop(b);
					}
				}
			}
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (var child in transform.children.ToList()) child.gameObject.SetActiveRecursively(state);
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public T AddComponent<T>() where T : Component, new()
		{
			// The new script waits for the next frame's Awake; Unity runs Awake and OnEnable
			// inside AddComponent when the object is active.
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);

		public static GameObject FindWithTag(string tag) => Engine.Objects.FirstOrDefault(o => o.active && o.tag == tag);

		// Any object of the scene by name, active or not, for the host.
		public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);

		// Calls the method on each script of the object, the value turned into its parameter's type.
		public void SendMessage(string methodName, object value = null)
		{
			int count = value == null ? 0 : 1;
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
			{
				// Only public methods are found, and a missing receiver is ignored; Unity also
				// calls non-public ones and by default logs an error when no script has the
				// method.
				var m = b.GetType().GetMethods().FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == count);
				if (m != null)
					b.Call(m, count == 0 ? null : new[] { Convert.ChangeType(value, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		/// <summary>
		/// A plain field that starts at (0, 0, 0) and changes only through LookAt; Unity derives
		/// forward from the rotation, (0, 0, 1) by default.
		/// </summary>
		public Vector3 forward;

		public Vector3 position
		{
			get => parentTransform ? parentTransform.position + localPosition : localPosition;
			set => localPosition = parentTransform ? value - parentTransform.position : value;
		}

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				// The local position is kept, so the world position shifts with the new parent;
				// assigning parent in Unity keeps the world position.
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);

		public void LookAt(Transform target) => forward = (target.position - position).normalized;
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: changing it calls no OnEnable or OnDisable, which Unity calls.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		internal void Wake()
		{
			awake = true;
			Call("Awake");
			if (enabled) Call("OnEnable");
		}

		// The life cycle's methods are called by name; one that returns IEnumerator runs as a coroutine.
		internal void Call(string method) => Call(GetType().GetMethod(method, Type.EmptyTypes), null);

		/// <summary>
		/// Call(string) looks up public methods only, so a private Awake, Start or Update never
		/// runs here; Unity calls them whatever their access.
		/// </summary>
		internal void Call(MethodInfo method, object[] args)
		{
			if (method == null) return;
			object result = null;
			Engine.Run(() => result = method.Invoke(this, args));
			if (result is IEnumerator routine) StartCoroutine(routine);
		}

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.Start(this, routine);

		public Coroutine StartCoroutine_Auto(IEnumerator routine) => Engine.Start(this, routine);

		public static void print(object message) => Debug.Log(message);
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		object wait;
		float resumeAt;
		int steppedFrame;

		// A coroutine goes on at the earliest on the frame after its last step.
		internal bool Ready() => steppedFrame < Time.frameCount && (wait is WaitForSeconds ? Time.time >= resumeAt : !(wait is Coroutine c) || c.done);

		internal void Step()
		{
			bool more = false;
			steppedFrame = Time.frameCount;
			Engine.Run(() => more = routine.MoveNext());
			if (!more) { done = true; return; }
			wait = routine.Current;
			if (wait is WaitForSeconds w) resumeAt = Time.time + w.seconds - 0.0001f;
		}
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class Camera : Behaviour
	{
		// One world unit per screen pixel, looking along +z from in front of the scene.
		public Ray ScreenPointToRay(Vector3 position) => new Ray(new Vector3(position.x, position.y, -10), new Vector3(0, 0, 1));
	}

	public abstract class Collider : Component
	{
		public abstract bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance);
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		public override bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			if (!gameObject.active) return false;
			Vector3 c = transform.position + center;
			float near = 0, far = maxDistance;
			for (int i = 0; i < 3; i++)
			{
				float low = c[i] - size[i] / 2 - ray.origin[i], high = c[i] + size[i] / 2 - ray.origin[i];
				if (ray.direction[i] == 0)
				{
					if (low > 0 || high < 0) return false;
					continue;
				}
				float t1 = low / ray.direction[i], t2 = high / ray.direction[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (near > far) return false;
			hitInfo.distance = near;
			hitInfo.point = ray.origin + ray.direction * near;
			return true;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
	}

	public class Material : Object { }

	public class Font : Object { }

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioSource : Behaviour
	{
		int playingUntil;

		// A blank clip: it plays until the next frame.
		public void Play() => playingUntil = Time.frameCount + 1;

		public bool isPlaying => Time.frameCount < playingUntil;
	}

	public class AnimationState
	{
		public string name;
		public WrapMode wrapMode;
		public float speed = 1;
		public float normalizedTime;
		public bool enabled;
	}

	// Clips are blank placeholders of 1 s; Play() plays the clip named as the object.
	public class Animation : Behaviour, IEnumerable
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public WrapMode wrapMode;

		public AnimationState this[string name]
		{
			get
			{
				// An unknown name gets a new blank state, so Play never fails; Unity's indexer
				// gives null and Play returns false for a missing clip.
				if (!states.TryGetValue(name, out var state)) states[name] = state = new AnimationState { name = name };
				return state;
			}
		}

		public IEnumerator GetEnumerator() => states.Values.GetEnumerator();

		public bool isPlaying => states.Values.Any(s => s.enabled);

		public bool IsPlaying(string name) => states.TryGetValue(name, out var s) && s.enabled;

		public bool Play() => Play(gameObject.name);

		public bool Play(string animation)
		{
			Stop();
			this[animation].enabled = true;
			this[animation].normalizedTime = 0;
			return true;
		}

		/// <summary>
		/// The fade length is ignored and the clip starts at once; Unity blends over fadeLength
		/// seconds.
		/// </summary>
		public void CrossFade(string animation, float fadeLength) => Play(animation);

		public void Stop()
		{
			foreach (var s in states.Values) s.enabled = false;
		}

		internal void Step()
		{
			foreach (var s in states.Values.Where(s => s.enabled))
			{
				s.normalizedTime += Time.deltaTime * s.speed;
				var mode = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
				if (s.normalizedTime >= 1 && (mode == WrapMode.Default || mode == WrapMode.Once)) s.enabled = false;
			}
		}
	}

	public static class Application
	{
		static readonly Dictionary<string, SystemLanguage> languages = new Dictionary<string, SystemLanguage>
		{
			["en"] = SystemLanguage.English, ["es"] = SystemLanguage.Spanish, ["fr"] = SystemLanguage.French,
			["de"] = SystemLanguage.German, ["it"] = SystemLanguage.Italian, ["nl"] = SystemLanguage.Dutch,
			["pt"] = SystemLanguage.Portuguese, ["zh"] = SystemLanguage.Chinese, ["ja"] = SystemLanguage.Japanese,
			["ko"] = SystemLanguage.Korean, ["pl"] = SystemLanguage.Polish,
		};

		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

		// From the LANG setting: es_ES.UTF-8 is Spanish.
		public static SystemLanguage systemLanguage =>
			languages.TryGetValue((Environment.GetEnvironmentVariable("LANG") ?? "").Split('_', '.')[0], out var l) ? l : SystemLanguage.Unknown;
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		public static int frameCount { get; internal set; }
	}

	public static class Input
	{
		internal static bool down, up;
		internal static KeyCode keyUp;

		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
		public static bool GetKeyUp(KeyCode key) => key != KeyCode.None && key == keyUp;

		internal static void Clear()
		{
			down = up = false;
			keyUp = KeyCode.None;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.Error.WriteLine(message);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static float value => (float)random.NextDouble();
	}

	// Kept in a plain text file, one key and value a line: the PLAYERPREFS setting, else playerprefs.txt.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> prefs;

		static string Path => Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";

		static Dictionary<string, string> Prefs
		{
			get
			{
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, string>();
				if (File.Exists(Path))
					foreach (var line in File.ReadAllLines(Path).Select(l => l.Split(' ', 2)))
						prefs[line[0]] = line.Length > 1 ? line[1] : "";
				return prefs;
			}
		}

		public static string GetString(string key) => Prefs.TryGetValue(key, out var v) ? v : "";
		public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue;
		public static void SetString(string key, string value) => Prefs[key] = value;
		public static void SetInt(string key, int value) => Prefs[key] = value.ToString();
		public static void Save() => File.WriteAllLines(Path, Prefs.Select(p => p.Key + " " + p.Value));

		internal static void Reset() => prefs = null;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float this[int i] => i == 0 ? x : i == 1 ? y : z;
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : this;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public enum SystemLanguage { English, Spanish, French, German, Italian, Dutch, Portuguese, Chinese, Japanese, Korean, Polish, Unknown }

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, ClampForever = 8 }

	public class ExecuteInEditMode : Attribute { }
}
