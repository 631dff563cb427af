// Stand-in for Unity's built-in components, PlayerPrefs, WWW, the Android bridge (UnityEngine),
// UI (UnityEngine.UI) and pointer events (UnityEngine.EventSystems). Art, sound and clips are blank.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>A box around the object's position; Engine sends OnTriggerEnter on overlaps.</summary>
	public class Collider : Component
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class BoxCollider : Collider { }

	/// <summary>The ground is the plane y = 0.</summary>
	public class CharacterController : Collider
	{
		public bool isGrounded { get; private set; }

		public void Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			isGrounded = p.y <= 0;
			if (isGrounded) p.y = 0;
			transform.position = p;
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main =>
			Engine.objects.Where(g => g.activeInHierarchy && g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
	}

	public class Material : Object
	{
		internal Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
		public void SetVector(string name, Vector4 value) { vectors[name] = value; }
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
		public bool isVisible => enabled && gameObject.activeInHierarchy;
	}

	/// <summary>A clip is only its name.</summary>
	public class Animation : Behaviour
	{
		public string clip;
		public void Play(string name) { clip = name; }
		public bool IsPlaying(string name) => clip == name;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public struct RaycastHit { }

	public class RectTransform : Component
	{
		public Vector2 offsetMin;
	}

	/// <summary>Keys kept in a text file that the host names, one "key TAB value" a line.</summary>
	public static class PlayerPrefs
	{
		static string path;
		static Dictionary<string, string> keys = new Dictionary<string, string>();

		public static string file
		{
			get { return path; }
			set
			{
				path = value;
				keys = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
			}
		}

		public static int GetInt(string key, int defaultValue = 0) => keys.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
		public static string GetString(string key, string defaultValue = "") => keys.TryGetValue(key, out string v) ? v : defaultValue;
		public static void SetInt(string key, int value) => SetString(key, value.ToString());
		public static void SetString(string key, string value) { keys[key] = value; Save(); }
		public static void DeleteAll() { keys.Clear(); Save(); }
		static void Save() { if (path != null) File.WriteAllLines(path, keys.Select(p => p.Key + "\t" + p.Value)); }
	}

	/// <summary>A real HTTP GET; a coroutine that yields it waits until it is done.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<string> request;
		public WWW(string url) { request = client.GetStringAsync(url); }
		public bool isDone => request.IsCompleted;
		public string text => request.IsCompletedSuccessfully ? request.Result : "";
		public string error => request.IsCompleted && !request.IsCompletedSuccessfully ? request.Exception?.InnerException?.Message ?? "error" : null;
	}

	/// <summary>The Java object is a C# object of the host; members are reached by reflection.</summary>
	public class AndroidJavaObject : IDisposable
	{
		protected object target;
		protected Type type;

		internal AndroidJavaObject(object target, Type type) { this.target = target; this.type = type; }

		object Reach(string methodName, object[] args) =>
			type.GetMethods().First(m => m.Name == methodName && m.GetParameters().Length == args.Length).Invoke(target, args);

		public void Call(string methodName, params object[] args) => Reach(methodName, args);
		public T Call<T>(string methodName, params object[] args) => (T)Reach(methodName, args);

		public T GetStatic<T>(string fieldName)
		{
			object v = type.GetField(fieldName, BindingFlags.Public | BindingFlags.Static)?.GetValue(null) ?? type.GetProperty(fieldName)?.GetValue(null);
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(v, v.GetType()) : (T)v;
		}

		/// <summary>Lets go of the host's object, as Unity releases the Java reference.</summary>
		public void Dispose() => target = null;
	}

	/// <summary>The loaded C# type whose full name is the Java class name.</summary>
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
			: base(null, AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).First(t => t != null)) { }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color;
	}

	public class Button : Behaviour
	{
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			readonly List<Action> listeners = new List<Action>();
			public void AddListener(Action call) { listeners.Add(call); }
			public void Invoke() { foreach (Action a in listeners.ToArray()) a(); }
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }
	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}
