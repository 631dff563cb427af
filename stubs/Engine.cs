// Stand-in for Unity's engine loop (UnityEngine): messages by name, invokes, coroutines, the frame,
// plain trigger physics and the scene table. Engine is the host's handle on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static float deltaTime = 1 / 30f;
		/// <summary>The scene table, set by the host: (name, builder).</summary>
		public static (string name, Action build)[] scenes;
		public static float time;
		internal static int loadedLevel, pendingLevel = -1;
		internal static List<(Object obj, float at)> destroys = new List<(Object, float)>();
		internal static List<Invocation> invokes = new List<Invocation>();
		static List<Routine> routines = new List<Routine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static Dictionary<Type, FieldInfo[]> fields = new Dictionary<Type, FieldInfo[]>();
		static bool building;

		internal class Invocation { public MonoBehaviour target; public string method; public float at, repeat; }
		class Routine { public MonoBehaviour owner; public IEnumerator body; public object wait; public float until; }

		/// <summary>A method of that name, whatever its visibility, taking that many arguments.</summary>
		static MethodInfo Method(Type t, string name, int count)
		{
			if (!methods.TryGetValue((t, name, count), out MethodInfo m))
			{
				for (Type b = t; m == null && b != typeof(MonoBehaviour); b = b.BaseType)
					m = b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == count);
				methods[(t, name, count)] = m;
			}
			return m;
		}

		/// <summary>Calls a message on a behaviour if its type has it; a fault is logged and the game goes on, as in Unity.</summary>
		internal static void Send(MonoBehaviour mb, string name, params object[] args)
		{
			try { Method(mb.GetType(), name, args.Length)?.Invoke(mb, args); }
			catch (TargetInvocationException e) { Debug.Log("Exception in " + mb.GetType().Name + "." + name + ": " + e.InnerException); }
		}

		static IEnumerable<MonoBehaviour> Behaviours() =>
			objects.ToArray().SelectMany(g => g.components.ToArray()).OfType<MonoBehaviour>();

		static bool Runs(MonoBehaviour mb) => !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;

		/// <summary>Awake once, then OnEnable, for each component of an object now active in the hierarchy, and down its children.</summary>
		internal static void Wake(GameObject go)
		{
			if (building || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray()) Wake(c);
			foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
		}

		internal static void Wake(Component c)
		{
			if (building || !(c is MonoBehaviour mb) || !c.gameObject.activeInHierarchy) return;
			if (!mb.awoken) { mb.awoken = true; Send(mb, "Awake"); }
			if (!mb.live && Runs(mb)) { mb.live = true; Send(mb, "OnEnable"); }
		}

		/// <summary>OnDisable for an object leaving the hierarchy's active part; its coroutines stop.</summary>
		internal static void Sleep(GameObject go)
		{
			if (building) return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && mb.live)
				{
					mb.live = false;
					routines.RemoveAll(r => r.owner == mb);
					Send(mb, "OnDisable");
				}
			foreach (Transform child in go.transform.children.ToArray()) if (child.gameObject.activeSelf) Sleep(child.gameObject);
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float t, float repeat)
		{
			if (Method(target.GetType(), method, 0) == null)
				Debug.Log("Trying to Invoke method: " + target.GetType().Name + "." + method + " couldn't be called.");
			else
				invokes.Add(new Invocation { target = target, method = method, at = time + t, repeat = repeat });
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			if (!r.body.MoveNext()) { routines.Remove(r); return; }
			r.wait = r.body.Current;
			if (r.wait is WaitForSeconds w) r.until = time + w.seconds;
		}

		/// <summary>
		/// Only a WWW or a WaitForSeconds makes a coroutine wait. Any other yielded value, a
		/// started coroutine included, resumes it next frame, whereas Unity waits for a yielded
		/// coroutine to finish.
		/// </summary>
		static bool Ready(Routine r) => r.wait is WWW www ? www.isDone : r.wait is WaitForSeconds ? time >= r.until : true;

		/// <summary>The Starts that are due: of behaviours that run and have not started.</summary>
		public static void Starts()
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (!mb.started && Runs(mb)) { mb.started = true; Send(mb, "Start"); }
		}

		/// <summary>One frame: Starts, Update, due invokes and coroutines, LateUpdate, triggers, destroys, then a pending scene load.</summary>
		public static void Frame()
		{
			time += deltaTime;
			Starts();
			foreach (MonoBehaviour mb in Behaviours()) if (mb.started && Runs(mb)) Send(mb, "Update");
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.at > time || !invokes.Contains(i)) continue;
				if (i.repeat < 0) invokes.Remove(i); else i.at += i.repeat;
				Send(i.target, i.method);
			}
			foreach (Routine r in routines.ToArray()) if (routines.Contains(r) && Ready(r)) Step(r);
			foreach (MonoBehaviour mb in Behaviours()) if (mb.started && Runs(mb)) Send(mb, "LateUpdate");
			Triggers();
			foreach (var d in destroys.ToArray()) if (d.at <= time) { destroys.Remove(d); Destroy(d.obj); }
			Input.mouseDown = Input.mouseUp = false;
			Input.keyDown = KeyCode.None;
			if (pendingLevel >= 0) Load(pendingLevel);
		}

		static void Destroy(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				if (go.activeInHierarchy) Sleep(go);
				foreach (Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
				foreach (Component c in go.components) c.destroyed = true;
				go.transform.parent?.children.Remove(go.transform);
				objects.Remove(go);
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour mb && mb.live) { mb.live = false; Send(mb, "OnDisable"); }
				c.gameObject.components.Remove(c);
			}
			obj.destroyed = true;
			routines.RemoveAll(r => r.owner.destroyed);
			invokes.RemoveAll(i => i.target.destroyed);
		}

		static bool PlayerSide(Collider c) =>
			c.GetComponent<CharacterController>() != null || (c.transform.parent != null && c.transform.parent.GetComponent<CharacterController>() != null);

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 d = a.transform.TransformPoint(a.center) - b.transform.TransformPoint(b.center);
			Vector3 s = (a.size + b.size) * 0.5f;
			return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
		}

		/// <summary>Each pair, one on the player's side, that overlaps now and did not last frame, tells the behaviours of both objects.</summary>
		static void Triggers()
		{
			List<Collider> all = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			// Only pairs with one collider on the player's side are tested. In this stub, two
			// obstacles never report touching each other, which Unity's physics does not limit in
			// this way.
			List<Collider> players = all.Where(PlayerSide).ToList(), others = all.Except(players).ToList();
			foreach (Collider p in players)
				foreach (Collider o in others)
				{
					if (!Overlap(p, o)) continue;
					now.Add((p, o));
					if (touching.Contains((p, o))) continue;
					foreach (MonoBehaviour mb in p.gameObject.components.OfType<MonoBehaviour>().ToArray()) if (Runs(mb)) Send(mb, "OnTriggerEnter", o);
					foreach (MonoBehaviour mb in o.gameObject.components.OfType<MonoBehaviour>().ToArray()) if (Runs(mb)) Send(mb, "OnTriggerEnter", p);
				}
			touching = now;
		}

		/// <summary>Destroys the old scene, runs the builder, and only then wakes the new objects.</summary>
		public static void Load(int index)
		{
			pendingLevel = -1;
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) Destroy(go);
			objects.Clear();
			invokes.Clear();
			routines.Clear();
			destroys.Clear();
			touching.Clear();
			loadedLevel = index;
			building = true;
			scenes[index].build();
			building = false;
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) Wake(go);
		}

		/// <summary>
		/// A name missing from the scene table gives index -1, so nothing loads and nothing is
		/// logged, whereas Unity reports an error.
		/// </summary>
		internal static void Load(string name) => pendingLevel = Array.FindIndex(scenes, s => s.name == name);

		/// <summary>Copies a whole hierarchy; fields and array items that point inside it point at the copies.</summary>
		internal static GameObject Copy(GameObject root)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<GameObject> all = new List<GameObject>();
			void Collect(GameObject g) { all.Add(g); foreach (Transform c in g.transform.children) Collect(c.gameObject); }
			Collect(root);
			foreach (GameObject g in all)
			{
				GameObject n = (GameObject)g.Clone();
				n.components = g.components.Select(c => { Component cc = (Component)c.Clone(); map[c] = cc; return cc; }).ToList();
				map[g] = n;
				objects.Add(n);
			}
			foreach (Object n in map.Values)
			{
				foreach (FieldInfo f in Fields(n.GetType()))
				{
					object v = f.GetValue(n);
					if (v is Object o && map.TryGetValue(o, out Object m)) f.SetValue(n, m);
					if (v is Array a)
					{
						Array copy = (Array)a.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue(i) is Object item && map.TryGetValue(item, out Object mi)) copy.SetValue(mi, i);
						f.SetValue(n, copy);
					}
				}
				if (n is Transform t) t.children = t.children.Select(c => (Transform)map[c]).ToList();
				if (n is MonoBehaviour mb) mb.awoken = mb.live = mb.started = false;
			}
			GameObject result = (GameObject)map[root];
			result.transform.parentTransform = null;
			result.name += "(Clone)";
			return result;
		}

		static FieldInfo[] Fields(Type t)
		{
			if (!fields.TryGetValue(t, out FieldInfo[] list))
			{
				List<FieldInfo> found = new List<FieldInfo>();
				for (Type b = t; b != typeof(object); b = b.BaseType)
					found.AddRange(b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
				fields[t] = list = found.ToArray();
			}
			return list;
		}
	}

	public static class Time
	{
		/// <summary>
		/// This stays fixed at Engine.deltaTime, one thirtieth of a second, unlike Unity, where it
		/// follows each frame's real length.
		/// </summary>
		public static float deltaTime => Engine.deltaTime;
		public static float time => Engine.time;
	}

	public static class Application
	{
		public static int loadedLevel => Engine.loadedLevel;
		/// <summary>The load happens at the end of the frame.</summary>
		public static void LoadLevel(string name) => Engine.Load(name);
		public static void LoadLevel(int index) => Engine.pendingLevel = index;
	}

	/// <summary>
	/// Only these two keys exist here.
	/// </summary>
	public enum KeyCode { None, Escape }

	/// <summary>The host sets the fields for the next frame; they clear after it.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseDown, mouseUp;
		public static KeyCode keyDown;
		/// <summary>
		/// Only button 0 can ever be down here; Unity also reports the other mouse buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
		public static bool GetKeyDown(KeyCode key) => keyDown == key;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
