// Stand-in for the Unity engine (4.x API): the members that the game's scripts call, and the frame loop
// that the start (host/) runs, as Unity runs a scene. It draws nothing: `show` in host/ prints the state.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// This stub destroys at once and casts to GameObject, so only whole objects can be
		/// destroyed; Unity defers destruction to the end of the frame and also accepts components.
		/// </summary>
		public static void Destroy(Object o)
		{
			GameObject g = (GameObject)o;
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			Engine.objects.Remove(g);
		}

		public static void DontDestroyOnLoad(Object o)
		{
			((GameObject)o).kept = true;
		}

		// A destroyed object equals null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool kept;
		public bool activeSelf = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(g => g.name == name && g.activeInHierarchy);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value) Engine.AwakeActive();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T) return (T)c;
			return null;
		}

		// As UnitySendMessage does: reaches a private method too.
		public void SendMessage(string method, object value)
		{
			foreach (Component c in components.ToArray())
				Engine.Send(c, method, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour { }

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;
		/// <summary>
		/// Here localPosition is just the world position and ignores the parent, unlike Unity,
		/// where it is relative to the parent.
		/// </summary>
		public Vector3 localPosition { get { return position; } set { position = value; } }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion { }

	public static class Mathf
	{
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
	}

	public static class Time
	{
		public const float step = 0.02f;
		public static float timeScale = 1f;
		public static float time;
		/// <summary>
		/// In this stub every frame lasts a fixed 0.02 seconds times timeScale, unlike Unity, which
		/// measures the real frame time.
		/// </summary>
		public static float deltaTime { get { return step * timeScale; } }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> ints = new Dictionary<string, int>();
		/// <summary>
		/// Values live only in memory in this stub and are lost when the process ends, unlike
		/// Unity, which saves them.
		/// </summary>
		public static int GetInt(string key, int defaultValue) { int v; return ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public static class Application
	{
		public static bool quit;
		internal static string level;

		public static void LoadLevel(string name) { level = name; }

		public static void Quit()
		{
			Console.WriteLine("Application.Quit: the game ends");
			quit = true;
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;

		public void Play()
		{
			PlayOneShot(clip);
			isPlaying = true;
		}

		public void PlayOneShot(AudioClip sound)
		{
			Console.WriteLine(gameObject.name + " plays " + sound.name);
		}

		public void Stop()
		{
			Console.WriteLine(gameObject.name + " stops " + clip.name);
			isPlaying = false;
		}
	}

	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize;
		/// <summary>
		/// This stub finds the camera by the object name Main Camera, unlike Unity, which finds the
		/// first enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return GameObject.Find("Main Camera").GetComponent<Camera>(); } }
	}

	public class Material : Object { }

	public class Renderer : Component
	{
		public Material material;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static KeyCode next;
		internal static KeyCode down;
		public static bool GetKeyDown(KeyCode key) { return down == key; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	// Not Unity's API: the part of the engine that loads scenes and runs frames, for the start in host/.
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();

		public static void Reset()
		{
			foreach (GameObject g in objects.ToArray()) Object.Destroy(g);
			PlayerPrefs.ints.Clear();
			Time.timeScale = 1f;
			Time.time = 0f;
			Screen.sleepTimeout = 0;
			Application.quit = false;
			Application.level = null;
			Input.next = KeyCode.None;
		}

		public static void Load(string scene)
		{
			foreach (GameObject g in objects.ToArray())
				if (!g.kept) Object.Destroy(g);
			scenes[scene]();
			Console.WriteLine("level loaded: " + scene);
			AwakeActive();
		}

		internal static void AwakeActive()
		{
			foreach (Component c in Active())
				if (!c.awoken) { c.awoken = true; Send(c, "Awake", null); }
		}

		public static void Frame()
		{
			Input.down = Input.next;
			Input.next = KeyCode.None;
			Time.time += Time.deltaTime;
			foreach (Component c in Active())
				if (!c.started) { c.started = true; Send(c, "Start", null); }
			foreach (Component c in Active())
				if (c.started && c.gameObject.activeInHierarchy && !c.destroyed) Send(c, "Update", null);
			Input.down = KeyCode.None;
			if (Application.level != null)
			{
				string scene = Application.level;
				Application.level = null;
				Load(scene);
			}
		}

		static List<Component> Active()
		{
			List<Component> list = new List<Component>();
			foreach (GameObject g in objects.ToArray())
				if (g.activeInHierarchy) list.AddRange(g.components);
			return list;
		}

		internal static void Send(Component c, string method, object value)
		{
			string key = c.GetType().Name + "." + method;
			MethodInfo m;
			if (!messages.TryGetValue(key, out m))
				messages[key] = m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { value });
		}
	}
}
