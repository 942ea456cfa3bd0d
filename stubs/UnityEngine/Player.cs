// Stand-in for the Unity engine's runtime (UnityEngine): the life cycle, the frame loop, coroutines,
// Invoke, SendMessage, deferred Destroy, Instantiate, scenes, trigger overlaps, Time, Input, Screen,
// Application, Resources, Debug and GUI. Player is the host program's handle on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal float until;
		internal int frame;
		internal bool done;
	}
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	/// <summary>The host program's handle on the engine stand-in.</summary>
	public static class Player
	{
		internal static List<GameObject> roots = new List<GameObject>();
		internal static List<Component> all = new List<Component>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Object> doomed = new List<Object>();
		internal static bool loading;
		internal class Invocation { internal MonoBehaviour owner; internal string method; internal float at; }

		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static HashSet<(Component, Component)> touching = new HashSet<(Component, Component)>();
		static string pendingScene;
		static AsyncOperation pendingOperation;
		static float fixedTime, pendingAt;

		public static TextWriter Output = Console.Out;
		public static string Scene { get; private set; }
		public static bool Quitting { get; internal set; }
		public static List<KeyValuePair<Rect, string>> GuiBoxes = new List<KeyValuePair<Rect, string>>();
		public static IEnumerable<GameObject> Roots => roots.ToArray();
		public static IEnumerable<GameObject> Active => Live();

		public static void AddScene(string name, Action build) { scenes[name] = build; }
		public static void AddPrefab(GameObject prefab)
		{
			prefab.asset = true;
			roots.Remove(prefab);
			prefabs[prefab.name] = prefab;
		}
		internal static Object Prefab(string name) => prefabs.TryGetValue(name, out GameObject g) ? g : null;

		/// <summary>Loads a scene now, as the host does at start.</summary>
		public static void Load(string name)
		{
			foreach (GameObject g in roots.ToArray()) if (!g.dontDestroy) DestroyNow(g);
			Scene = name;
			var before = new HashSet<GameObject>(roots);
			loading = true;
			try { scenes[name](); } finally { loading = false; }
			foreach (GameObject g in roots.ToArray()) if (!before.Contains(g)) Activate(g);
		}

		public static void PressKey(KeyCode key) { Input.down.Add(key); }
		public static void Pointer(Vector3 position, bool down, bool up)
		{
			Input.mousePosition = position;
			Input.mouseDown = down;
			Input.mouseUp = up;
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / Time.deltaTime) && !Quitting; i++) Step();
		}

		/// <summary>One frame: fixed steps with trigger overlaps, Start, Update, Invoke, coroutines,
		/// OnGUI, the end of the frame, destruction and a requested scene load.</summary>
		public static void Step()
		{
			Time.frameCount++;
			Time.time += Time.deltaTime;
			while (fixedTime + Time.fixedDeltaTime <= Time.time + 1e-5f)
			{
				fixedTime += Time.fixedDeltaTime;
				foreach (MonoBehaviour mb in Running()) Call(mb, "FixedUpdate");
				Physics();
			}
			MonoBehaviour[] running = Running();
			foreach (MonoBehaviour mb in running) if (!mb.started && Runs(mb)) { mb.started = true; Call(mb, "Start"); }
			foreach (MonoBehaviour mb in running) if (Runs(mb)) Call(mb, "Update");
			foreach (Invocation inv in invokes.ToArray())
				if (inv.at <= Time.time + 1e-5f)
				{
					invokes.Remove(inv);
					if (inv.owner) Method(inv.owner.GetType(), inv.method, 0).Invoke(inv.owner, null);
				}
			foreach (Coroutine co in coroutines.ToArray()) if (!co.done && !(co.wait is WaitForEndOfFrame) && Ready(co)) Advance(co);
			GuiBoxes.Clear();
			foreach (MonoBehaviour mb in Running()) Call(mb, "OnGUI");
			foreach (Coroutine co in coroutines.ToArray()) if (!co.done && co.wait is WaitForEndOfFrame) Advance(co);
			coroutines.RemoveAll(c => c.done);
			Input.down.Clear();
			Input.mouseDown = Input.mouseUp = false;
			foreach (Object o in doomed.ToArray()) DestroyNow(o);
			doomed.Clear();
			if (pendingScene != null && Time.time + 1e-5f >= pendingAt)
			{
				string name = pendingScene;
				pendingScene = null;
				Load(name);
				if (pendingOperation != null) pendingOperation.isDone = true;
				pendingOperation = null;
			}
		}

		static MonoBehaviour[] Running() => all.OfType<MonoBehaviour>().Where(Runs).ToArray();
		static bool Runs(MonoBehaviour mb) => !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;

		/// <summary>Ends the game: every object is disabled and destroyed.</summary>
		public static void Shutdown()
		{
			Quitting = true;
			foreach (GameObject g in roots.ToArray()) DestroyNow(g);
		}

		/// <summary>Starts afresh, for the next test.</summary>
		public static void Reset()
		{
			Shutdown();
			roots.Clear(); all.Clear(); coroutines.Clear(); invokes.Clear(); doomed.Clear(); touching.Clear();
			GuiBoxes.Clear(); Input.down.Clear();
			Input.mouseDown = Input.mouseUp = false;
			pendingScene = null;
			Time.time = fixedTime = 0;
			Time.frameCount = 0;
			AudioListener.volume = 1;
			Quitting = false;
		}

		// LoadLevel loads at the end of the frame; an asynchronous load takes half a second.
		internal static void RequestLoad(string name, AsyncOperation op)
		{
			pendingScene = name;
			pendingOperation = op;
			pendingAt = op == null ? 0 : Time.time + 0.5f;
		}

		internal static IEnumerable<GameObject> Live()
		{
			var stack = new Stack<Transform>(roots.Where(r => r.activeInHierarchy).Select(r => r.transform).Reverse());
			while (stack.Count > 0)
			{
				Transform t = stack.Pop();
				yield return t.gameObject;
				for (int i = t.children.Count - 1; i >= 0; i--) if (t.children[i].gameObject.activeInHierarchy) stack.Push(t.children[i]);
			}
		}

		// ---- life cycle
		internal static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
			if (mb.enabled && !mb.onEnabled && !mb.destroyed && mb.gameObject.activeInHierarchy) { mb.onEnabled = true; Call(mb, "OnEnable"); }
		}

		internal static void Activate(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray()) Wake(mb);
			// OnBecameVisible is sent whenever an object with an enabled renderer activates, with
			// no camera involved. Unity sends it only when a camera comes to see the renderer.
			if (go.activeInHierarchy && go.components.OfType<Renderer>().Any(r => r.enabled))
				foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray()) Call(mb, "OnBecameVisible");
			foreach (Transform c in go.transform.children.ToArray()) if (go.activeInHierarchy) Activate(c.gameObject);
		}

		internal static void Deactivate(GameObject go)
		{
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
			{
				Stop(mb);
				Disable(mb);
			}
			foreach (Transform c in go.transform.children.ToArray()) Deactivate(c.gameObject);
		}

		static void Disable(MonoBehaviour mb)
		{
			if (mb.onEnabled) { mb.onEnabled = false; Call(mb, "OnDisable"); }
		}

		static void Stop(MonoBehaviour mb)
		{
			foreach (Coroutine co in coroutines) if (co.owner == (object)mb) co.done = true;
		}

		internal static void ActiveChanged(GameObject go, bool was)
		{
			if (loading) return;
			bool now = go.activeInHierarchy;
			if (!was && now) Activate(go);
			else if (was && !now) Deactivate(go);
		}

		internal static void EnabledChanged(MonoBehaviour mb)
		{
			if (loading || !mb.gameObject.activeInHierarchy) return;
			if (mb.enabled) Wake(mb);
			else Disable(mb);
		}

		// ---- messages
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static MethodInfo Method(Type type, string name, int args)
		{
			if (methods.TryGetValue((type, name, args), out MethodInfo m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
			return methods[(type, name, args)] = m;
		}

		static object Call(MonoBehaviour mb, string name, object arg = null, int args = 0)
		{
			MethodInfo m = Method(mb.GetType(), name, args);
			if (m == null) return null;
			try { return m.Invoke(mb, args == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
		}

		/// <summary>SendMessage: calls the method on every script of the object, starting it as a
		/// coroutine when it is one, and returns the last result.</summary>
		public static object Send(GameObject go, string name, object value, SendMessageOptions options = SendMessageOptions.DontRequireReceiver)
		{
			object result = null;
			bool found = false;
			if (!go.activeInHierarchy) return null;
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
			{
				MethodInfo m = Method(mb.GetType(), name, 1) ?? Method(mb.GetType(), name, 0);
				if (m == null) continue;
				found = true;
				object arg = value;
				if (m.GetParameters().Length == 1 && arg != null && !m.GetParameters()[0].ParameterType.IsInstanceOfType(arg))
					arg = Convert.ChangeType(arg, m.GetParameters()[0].ParameterType);
				result = Call(mb, name, arg, m.GetParameters().Length);
				if (result is IEnumerator e) StartCoroutine(mb, e);
			}
			if (!found && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
			return result;
		}

		// ---- coroutines
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = owner };
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		static bool Ready(Coroutine co)
		{
			switch (co.wait)
			{
				case WaitForSeconds _: return Time.time + 1e-5f >= co.until;
				case AsyncOperation op: return op.isDone;
				case Coroutine other: return other.done;
				default: return Time.frameCount > co.frame;
			}
		}

		static void Advance(Coroutine co)
		{
			while (true)
			{
				IEnumerator top = co.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); co.done = true; return; }
				if (!moved)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) { co.done = true; return; }
					continue;
				}
				if (top.Current is IEnumerator nested) { co.stack.Push(nested); continue; }
				co.wait = top.Current;
				co.frame = Time.frameCount;
				if (co.wait is WaitForSeconds w) co.until = Time.time + w.seconds;
				return;
			}
		}

		// ---- objects
		internal static void Destroy(Object o) { if (!(o is null) && !doomed.Contains(o)) doomed.Add(o); }

		internal static void DestroyNow(Object o)
		{
			if (o is null || o.destroyed) return;
			if (o is GameObject g)
			{
				if (g.activeInHierarchy) Deactivate(g);
				Kill(g);
				if (g.transform._parent != null) g.transform._parent.children.Remove(g.transform);
				roots.Remove(g);
			}
			else if (o is Component c)
			{
				if (c is MonoBehaviour mb)
				{
					Disable(mb);
					if (mb.awoken) Call(mb, "OnDestroy");
				}
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				all.Remove(c);
			}
			else o.destroyed = true;
		}

		static void Kill(GameObject g)
		{
			foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
			{
				Stop(mb);
				if (mb.awoken) Call(mb, "OnDestroy");
			}
			foreach (Transform t in g.transform.children.ToArray()) Kill(t.gameObject);
			foreach (Component c in g.components) { c.destroyed = true; all.Remove(c); }
			g.destroyed = true;
		}

		internal static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject ?? (target as Component)?.gameObject;
			if (g.transform.parent != null) Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
			else g.dontDestroy = true;
		}

		/// <summary>Instantiate: a deep copy whose references into the original point into the copy,
		/// whose UI events are fresh and whose delegates are empty.</summary>
		internal static Object Clone(Object original)
		{
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null) return original.CloneAsset();
			var map = new Dictionary<object, object>();
			GameObject copy = CopyTree(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (object c in map.Values) if (c is Component k && !(k is Transform)) Remap(k, map);
			copy.transform.localPosition = source.transform.position;
			copy.transform.localRotation = source.transform.rotation;
			roots.Add(copy);
			Activate(copy);
			return (Object)map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			var g = new GameObject(source.name, false) { tag = source.tag, layer = source.layer };
			g.SetActiveRaw(source.activeSelf);
			g.components.Clear();
			map[source] = g;
			foreach (Component c in source.components)
			{
				Component k = (Component)c.Copy();
				k._go = g;
				map[c] = k;
				g.components.Add(k);
				if (k is Transform t) { g.transform = t; t._parent = parent; t.children = new List<Transform>(); }
				else all.Add(k);
				if (k is MonoBehaviour mb) mb.awoken = mb.started = mb.onEnabled = false;
			}
			foreach (Transform child in source.transform.children)
				g.transform.children.Add(CopyTree(child.gameObject, g.transform, map).transform);
			return g;
		}

		static void Remap(Component c, Dictionary<object, object> map)
		{
			for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v == null) continue;
					if (v is Delegate) f.SetValue(c, null);
					else if (v is Events.UnityEventBase) f.SetValue(c, Activator.CreateInstance(v.GetType()));
					else if (v is Array a) { Array n = (Array)a.Clone(); for (int i = 0; i < n.Length; i++) n.SetValue(Mapped(n.GetValue(i), map), i); f.SetValue(c, n); }
					else if (v is IList l && v.GetType().IsGenericType)
					{
						IList n = (IList)Activator.CreateInstance(v.GetType());
						foreach (object e in l) n.Add(Mapped(e, map));
						f.SetValue(c, n);
					}
					else f.SetValue(c, Mapped(v, map));
				}
		}
		static object Mapped(object v, Dictionary<object, object> map) => v != null && map.TryGetValue(v, out object n) ? n : v;

		// ---- trigger overlaps: enter, stay and exit for 2D and 3D colliders
		static void Physics()
		{
			// Any two enabled colliders on different active objects get trigger messages as soon
			// as their bounding boxes overlap, with no check of an isTrigger flag, a Rigidbody or
			// the exact shape. Unity sends OnTrigger messages only when one collider is a trigger
			// and a rigidbody takes part, and it tests the real shapes.
			var now = new HashSet<(Component, Component)>();
			Pairs(all.OfType<Collider2D>().Where(c => c.enabled && c.gameObject.activeInHierarchy).ToList(), (a, b) => Overlap2D(a.bounds, b.bounds), now);
			Pairs(all.OfType<Collider>().Where(c => c.enabled && c.gameObject.activeInHierarchy).ToList(), (a, b) => a.bounds.Intersects(b.bounds), now);
			foreach (var p in now) Touch(p, touching.Contains(p) ? "Stay" : "Enter");
			foreach (var p in touching) if (!now.Contains(p)) Touch(p, "Exit");
			touching = now;
		}
		static bool Overlap2D(Bounds a, Bounds b) => a.min.x <= b.max.x && a.max.x >= b.min.x && a.min.y <= b.max.y && a.max.y >= b.min.y;
		static void Pairs<T>(List<T> cs, Func<T, T, bool> overlap, HashSet<(Component, Component)> into) where T : Component
		{
			for (int i = 0; i < cs.Count; i++)
				for (int j = i + 1; j < cs.Count; j++)
					if (cs[i].gameObject != cs[j].gameObject && overlap(cs[i], cs[j])) into.Add((cs[i], cs[j]));
		}
		static void Touch((Component, Component) p, string phase)
		{
			string message = "OnTrigger" + phase + (p.Item1 is Collider2D ? "2D" : "");
			foreach (var (self, other) in new[] { (p.Item1, p.Item2), (p.Item2, p.Item1) })
				if (!self.destroyed && self.gameObject.activeInHierarchy)
					foreach (MonoBehaviour mb in self.gameObject.components.OfType<MonoBehaviour>().ToArray()) Call(mb, message, other, 1);
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		/// <summary>
		/// Every frame lasts exactly 1/30 second here, so after 90 steps Time.time is 3. Unity
		/// measures each frame's real length.
		/// </summary>
		public static float deltaTime => 1f / 30f;
		/// <summary>
		/// Both simply repeat deltaTime. In Unity one is smoothed over recent frames and the other
		/// ignores Time.timeScale, which this stub lacks.
		/// </summary>
		public static float smoothDeltaTime => deltaTime;
		public static float unscaledDeltaTime => deltaTime;
		public static float fixedDeltaTime => 0.02f;
		public static int frameCount { get; internal set; }
	}

	public enum KeyCode { None, Escape, Menu, F5 }

	public static class Input
	{
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
		internal static bool mouseDown, mouseUp;
		public static Vector3 mousePosition { get; internal set; }
		/// <summary>
		/// No touches are ever reported here, unlike Unity, which counts the fingers on the screen.
		/// </summary>
		public static int touchCount => 0;
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		/// <summary>
		/// Only button 0 ever reads as pressed or released, and only in the frame Player.Pointer
		/// set it. Unity reports every mouse button.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class Screen
	{
		/// <summary>
		/// Width, height and dpi are fixed values that the host may overwrite. In Unity they are
		/// read-only and report the device's screen.
		/// </summary>
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static float dpi { get; set; } = 96;
		public static int sleepTimeout { get; set; }
	}

	public enum SystemLanguage { Arabic, Chinese, Dutch, English, French, German, Italian, Japanese, Korean, Polish, Portuguese, Russian, Spanish, Turkish, Unknown }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android }

	public static class Application
	{
		static readonly Dictionary<string, SystemLanguage> codes = new Dictionary<string, SystemLanguage> {
			{ "ar", SystemLanguage.Arabic }, { "zh", SystemLanguage.Chinese }, { "nl", SystemLanguage.Dutch }, { "en", SystemLanguage.English },
			{ "fr", SystemLanguage.French }, { "de", SystemLanguage.German }, { "it", SystemLanguage.Italian }, { "ja", SystemLanguage.Japanese },
			{ "ko", SystemLanguage.Korean }, { "pl", SystemLanguage.Polish }, { "pt", SystemLanguage.Portuguese }, { "ru", SystemLanguage.Russian },
			{ "es", SystemLanguage.Spanish }, { "tr", SystemLanguage.Turkish } };

		/// <summary>
		/// Always true here. Unity gives false in the editor outside play mode.
		/// </summary>
		public static bool isPlaying => true;
		/// <summary>The host plays an Android phone; its own data folder is the working folder.</summary>
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static string persistentDataPath => Directory.GetCurrentDirectory();
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		/// <summary>From LANG, as fr_FR.UTF-8; English when it is unset or C.</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
				if (lang.Length < 2 || lang == "C" || lang.StartsWith("C.") || lang == "POSIX") return SystemLanguage.English;
				return codes.TryGetValue(lang.Substring(0, 2).ToLowerInvariant(), out SystemLanguage l) ? l : SystemLanguage.Unknown;
			}
		}

		public static void LoadLevel(string name) { Player.RequestLoad(name, null); }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			var op = new AsyncOperation();
			Player.RequestLoad(name, op);
			return op;
		}
		/// <summary>
		/// Quit only logs and sets Player.Quitting, which ends Player.Run early. Unity closes the
		/// running player.
		/// </summary>
		public static void Quit() { Debug.Log("Application.Quit"); Player.Quitting = true; }
		/// <summary>
		/// Only logs the address, whereas Unity opens it in the system's browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
	}

	public static class Resources
	{
		/// <summary>
		/// Looks up a prefab registered through Player.AddPrefab by its name and gives null for any
		/// other name. Unity loads the asset at that path under a Resources folder.
		/// </summary>
		public static Object Load(string path) => Player.Prefab(path);
	}

	public static class Debug
	{
		public static void Log(object message) { Player.Output.WriteLine(message); }
		public static void LogWarning(object message) { Player.Output.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Player.Output.WriteLine("Error: " + message); }
		public static void LogException(Exception exception) { Player.Output.WriteLine(exception.GetType().Name + ": " + exception.Message + "\n" + exception.StackTrace); }
	}

	public class GUIStyle { public int fontSize; }
	public class GUISkin { public GUIStyle box = new GUIStyle(); }
	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		/// <summary>
		/// Records the box in Player.GuiBoxes instead of drawing it as Unity does. Step clears the
		/// list before each OnGUI pass.
		/// </summary>
		public static void Box(Rect position, string text) { Player.GuiBoxes.Add(new KeyValuePair<Rect, string>(position, text)); }
	}
}
