// Stand-in for Unity's player loop. Engine is the one class that is not Unity's API: the host
// loads scenes with it, runs frames and sets each frame's input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Call { public MonoBehaviour target; public string method; public float due, repeat; }

		public struct Drawn
		{
			public string kind, what;
			public Rect rect;
			public override string ToString() => $"{kind} {rect} {what}";
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Call> invokes = new List<Call>();
		internal static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		internal static Touch[] touches = new Touch[0];
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static Vector2 pointer;
		internal static bool click;
		internal static string pendingLevel;

		public static Action<string> sceneLoader;
		public static bool quit;
		public static readonly List<Drawn> drawn = new List<Drawn>();

		// Keeps an object out of the running scene, so it serves only as an original for Instantiate.
		public static GameObject Prefab(GameObject go)
		{
			foreach (GameObject g in go.Tree()) objects.Remove(g);
			return go;
		}

		public static void Reset()
		{
			Time.time = 0;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			PlayerPrefs.Reload();
			quit = false;
		}

		public static void SetInput(Touch[] frameTouches, KeyCode[] frameKeys, Vector2 pointerAt, bool clicked)
		{
			touches = frameTouches;
			keys.Clear();
			keys.UnionWith(frameKeys);
			pointer = pointerAt;
			click = clicked;
		}

		public static void Load(string level)
		{
			foreach (GameObject g in objects) g.destroyed = true;
			objects.Clear();
			invokes.Clear();
			destroys.Clear();
			touching.Clear();
			pendingLevel = null;
			Application.loadedLevelName = level;
			sceneLoader(level);
		}

		internal static IEnumerable<GameObject> Live() => objects.Where(g => g.activeInHierarchy);

		internal static IEnumerable<Collider> Colliders() => Live().SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled);

		static List<MonoBehaviour> Behaviours() => Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

		public static void Frame()
		{
			// Every frame lasts exactly 1/60 s times timeScale. In Unity deltaTime is the measured
			// frame time.
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			Awake();
			Overlaps();
			Awake();
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.enabled && !b.started && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Send(b, "Start");
				}
			}
			Each("Update");
			foreach (Call c in invokes.Where(c => c.due <= Time.time).ToList())
			{
				if (!invokes.Contains(c)) continue;
				if (c.repeat > 0) c.due += c.repeat; else invokes.Remove(c);
				if (c.target) Send(c.target, c.method);
			}
			Each("LateUpdate");
			drawn.Clear();
			Each("OnGUI");
			foreach (var d in destroys.Where(d => d.due <= Time.time).ToList())
			{
				destroys.Remove(d);
				Remove(d.obj);
			}
			keys.Clear();
			click = false;
			touches = new Touch[0];
			if (pendingLevel != null) Load(pendingLevel);
		}

		static void Awake()
		{
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.awoken))
			{
				b.awoken = true;
				Send(b, "Awake");
			}
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.enabled && b.started && b.gameObject.activeInHierarchy) Send(b, message);
		}

		static void Remove(Object obj)
		{
			GameObject go = (GameObject)obj;
			foreach (GameObject g in go.Tree().ToList())
			{
				g.destroyed = true;
				objects.Remove(g);
			}
			go.transform.parent?.children.Remove(go.transform);
		}

		// Colliders that begin to overlap, one of them with a Rigidbody, send OnTriggerEnter when
		// either is a trigger and OnCollisionEnter otherwise.
		static void Overlaps()
		{
			List<Collider> colliders = Colliders().ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (Related(a.transform, b.transform) || Related(b.transform, a.transform)) continue;
					if (!a.Overlaps(b) || (a.Body() == null && b.Body() == null)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					if (a.isTrigger || b.isTrigger)
					{
						SendAll(a.gameObject, "OnTriggerEnter", b);
						SendAll(b.gameObject, "OnTriggerEnter", a);
					}
					else
					{
						SendAll(a.gameObject, "OnCollisionEnter", new Collision(b));
						SendAll(b.gameObject, "OnCollisionEnter", new Collision(a));
					}
				}
			}
			touching = now;
		}

		static bool Related(Transform ancestor, Transform t)
		{
			for (; t != null; t = t.parent) if (t == ancestor) return true;
			return false;
		}

		static void SendAll(GameObject go, string message, object argument)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) Send(b, message, argument);
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		static void Send(MonoBehaviour b, string message, params object[] args)
		{
			var key = (b.GetType(), message);
			if (!methods.TryGetValue(key, out MethodInfo m))
				methods[key] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || !b) return;
			try
			{
				m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine($"{e.InnerException.GetType().Name}: {e.InnerException.Message} ({b.GetType().Name}.{message})");
			}
		}
	}

	public static class Time
	{
		public static float deltaTime, time, timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280×720, whereas Unity reports the real screen size.
		/// </summary>
		public static int width => 1280;
		public static int height => 720;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public enum KeyCode { Escape, LeftControl }

	public static class Input
	{
		public static int touchCount => Engine.touches.Length;
		public static Touch GetTouch(int index) => Engine.touches[index];
		public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
		/// <summary>
		/// GetKey is true only on the frame the key is sent, as GetKeyDown is. In Unity GetKey
		/// stays true while the key is held.
		/// </summary>
		public static bool GetKey(KeyCode key) => Engine.keys.Contains(key);
	}

	public class Texture : Object { }

	public class GUIStyle
	{
		public string name;
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public class Event
	{
		public static Event current => new Event();
		public Vector2 mousePosition => Engine.pointer;
	}

	public static class GUI
	{
		public static GUISkin skin;

		/// <summary>
		/// Nothing is drawn: the call is recorded in Engine.drawn. It returns true only on a frame
		/// whose click falls inside the rect.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Engine.drawn.Add(new Engine.Drawn { kind = "Button", rect = position, what = "style " + style.name });
			return Engine.click && position.Contains(Engine.pointer);
		}

		public static void Label(Rect position, string text, GUIStyle style) =>
			Engine.drawn.Add(new Engine.Drawn { kind = "Label", rect = position, what = $"\"{text}\" style {style.name}" });

		public static void DrawTexture(Rect position, Texture image) =>
			Engine.drawn.Add(new Engine.Drawn { kind = "DrawTexture", rect = position, what = image?.name });
	}

	// Kept in a plain text file in the working directory, one key=value a line.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values => values ??= System.IO.File.Exists(file)
			? System.IO.File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();

		internal static void Reload() => values = null;
		public static string GetString(string key) => Values.TryGetValue(key, out string v) ? v : "";
		public static void SetString(string key, string value) => Values[key] = value;
		public static int GetInt(string key) => int.TryParse(GetString(key), out int v) ? v : 0;
		public static void SetInt(string key, int value) => SetString(key, value.ToString());
		public static void Save() => System.IO.File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
	}

	public enum RuntimePlatform { WindowsEditor, Android }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		/// <summary>
		/// Always Android, whatever the machine; Unity reports the real platform.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static void LoadLevel(string name) => Engine.pendingLevel = name;
		public static void Quit() => Engine.quit = true;
		public static void OpenURL(string url) => Console.WriteLine("open " + url);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		// Editor drawing: nothing to do here.
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public enum AndroidActivityIndicatorStyle { Large }

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) => Console.WriteLine("activity indicator " + style);
		public static void StartActivityIndicator() => Console.WriteLine("activity indicator started");
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
