// Stand-in for the Unity engine, which is not rebuilt here: only what the game's scripts call, and
// a small frame loop (Engine) through which a host lays out the scenes and plays them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();

		internal static readonly List<Coroutine> routines = new List<Coroutine>();

		internal static readonly List<Object> destroys = new List<Object>();

		internal static string[] scenes;

		internal static Action<string> layout;

		internal static int pending = -1;

		/// <summary>
		/// Starts a new game: registers the build list and the host's scene layout, then opens scene 0.
		/// </summary>
		public static void Open(string[] buildList, Action<string> layScene)
		{
			scenes = buildList;
			layout = layScene;
			objects.Clear();
			routines.Clear();
			Application.LoadLevel(0);
			Frame();
		}

		public static void Run(float seconds)
		{
			for (int frames = (int)Math.Round(seconds / Time.deltaTime); frames > 0; frames--)
			{
				Frame();
			}
		}

		/// <summary>
		/// One frame: a pending scene load, Awake and then Start once on active objects, Update, the
		/// coroutines, then the destroys.
		/// </summary>
		public static void Frame()
		{
			Time.time += Time.deltaTime;
			if (pending >= 0)
			{
				objects.RemoveAll(o => !o.kept);
				Application.loadedLevel = pending;
				pending = -1;
				layout(scenes[Application.loadedLevel]);
			}
			// The first two conditions mark the behaviour as they pick it, so each is sent once.
			Each("Awake", b => !b.awoken && (b.awoken = true));
			Each("Start", b => !b.started && (b.started = true));
			Each("Update", b => b.enabled);
			routines.RemoveAll(r => r.done || !objects.Contains(r.owner.gameObject));
			foreach (var routine in routines.ToList().Where(r => r.Ready))
			{
				routine.Step();
			}
			objects.RemoveAll(destroys.Contains);
			destroys.Clear();
		}

		static void Each(string message, Func<MonoBehaviour, bool> which)
		{
			foreach (var behaviour in objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList()))
			{
				if (behaviour.gameObject.activeSelf && which(behaviour))
				{
					Send(behaviour, message);
				}
			}
		}

		internal static void Send(Component target, string message)
		{
			var method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public, Type.EmptyTypes);
			if (method != null && method.Invoke(target, null) is IEnumerator routine)
			{
				((MonoBehaviour)target).StartCoroutine(routine);
			}
		}
	}

	public class Object
	{
		public string name;

		public static void Destroy(Object target)
		{
			Engine.destroys.Add(target);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var copy = new GameObject(original.name + "(Clone)");
			copy.transform.position = position;
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";

		public bool activeSelf = true;

		internal bool kept;

		internal readonly List<Component> components = new List<Component>();

		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public void SendMessage(string message)
		{
			foreach (var component in components.ToList())
			{
				Engine.Send(component, message);
			}
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(o => o.activeSelf && o.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;

		internal bool started;

		/// <summary>
		/// Runs the routine to its first yield at once; the frame loop steps it from then on.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var coroutine = new Coroutine { routine = routine, owner = this };
			Engine.routines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}
	}

	public sealed class Coroutine
	{
		internal IEnumerator routine;

		internal MonoBehaviour owner;

		internal bool done;

		internal float resume;

		internal bool Ready
		{
			get { return Time.time >= resume && !(routine.Current is Coroutine inner && !inner.done); }
		}

		internal void Step()
		{
			done = !routine.MoveNext();
			var wait = routine.Current as WaitForSeconds;
			resume = wait == null ? 0 : Time.time + wait.seconds;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		// A power of two, so that game time adds up exactly.
		public static float deltaTime = 1f / 64;

		public static float time;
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

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public struct Quaternion
	{
		public static readonly Quaternion identity = new Quaternion();
	}

	public class Camera : Behaviour
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public byte[] bytes = new byte[0];
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> saved = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			return saved.GetValueOrDefault(key);
		}

		public static void SetInt(string key, int value)
		{
			saved[key] = value;
		}
	}

	public static class Resources
	{
		/// <summary>
		/// The art is missing: every asset is a blank placeholder object named after the path's last part.
		/// </summary>
		public static Object Load(string path, Type type)
		{
			var placeholder = new GameObject(path.Split('/').Last());
			Engine.objects.Remove(placeholder);
			return placeholder;
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static string loadedLevelName
		{
			get { return Engine.scenes[loadedLevel]; }
		}

		/// <summary>
		/// No browser is here: the last address opened is kept and printed.
		/// </summary>
		public static string openedURL;

		/// <summary>
		/// Loads the scene at the start of the next frame; an index outside the build list loads nothing.
		/// </summary>
		public static void LoadLevel(int index)
		{
			if (index >= 0 && index < Engine.scenes.Length)
			{
				Engine.pending = index;
			}
		}

		public static void LoadLevel(string name)
		{
			LoadLevel(Array.IndexOf(Engine.scenes, name));
		}

		public static void OpenURL(string url)
		{
			openedURL = url;
			Console.WriteLine("Opening " + url);
		}
	}

	/// <summary>
	/// A real HTTP GET, done at once so that a run does not depend on the wall clock; it honours
	/// HttpClient.DefaultProxy.
	/// </summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();

		public byte[] bytes = new byte[0];

		public string error;

		public WWW(string url)
		{
			try
			{
				var response = client.GetAsync(url).Result;
				if (response.IsSuccessStatusCode)
				{
					bytes = response.Content.ReadAsByteArrayAsync().Result;
				}
				else
				{
					error = response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		public string text
		{
			get { return Encoding.UTF8.GetString(bytes); }
		}

		public void LoadImageIntoTexture(Texture2D texture)
		{
			texture.bytes = bytes;
		}
	}
}

namespace UnityEngine.UI
{
	public class RawImage : Behaviour
	{
		public Texture texture;
	}

	public class Image : Behaviour
	{
	}

	public class Text : Behaviour
	{
		public string text;
	}
}
