// Stand-in for the Unity player loop: lifecycle messages, SendMessage, coroutines, Invoke, Instantiate/Destroy,
// scene loading at frame end. The host registers scene builders and prefabs here and drives frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner; internal IEnumerator routine; internal string method;
		internal object wait; internal float waitUntil; internal int yieldFrame; internal bool done;
	}

	public static class Engine
	{
		internal enum Building { None, Scene, Asset }
		internal static Building building;
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Component> pendingAwake = new List<Component>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(MonoBehaviour b, string m, float at, float rate)> invokes = new List<(MonoBehaviour, string, float, float)>();
		static readonly List<(Object o, float at)> destroyQueue = new List<(Object, float)>();
		static string pendingScene;
		static AsyncOperation pendingAsync;

		/// <summary>Scene builders by name, in build order (the index is Application.loadedLevel).</summary>
		public static readonly List<KeyValuePair<string, Action>> Scenes = new List<KeyValuePair<string, Action>>();
		/// <summary>Prefab builders by Resources path.</summary>
		public static readonly Dictionary<string, Action<GameObject>> Prefabs = new Dictionary<string, Action<GameObject>>();
		/// <summary>Called on every object tree a scene builder or prefab builder made, before it wakes (the host fills empty fields).</summary>
		public static Action<GameObject> Prepare;
		public static float FrameStep = 1f / 30f;
		public static event Action<string> Loaded;

		public static void Scene(string name, Action build) { Scenes.RemoveAll(s => s.Key == name); Scenes.Add(new KeyValuePair<string, Action>(name, build)); }
		public static void Prefab(string path, Action<GameObject> build) { Prefabs[path] = build; }
		/// <summary>Asset types by Resources path, for an untyped Resources.Load of a texture, clip or material.</summary>
		public static readonly Dictionary<string, Type> Assets = new Dictionary<string, Type>();

		public static void Reset()
		{
			foreach (var g in objects.ToList()) Kill(g);
			objects.Clear(); pendingAwake.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear();
			pendingScene = null; pendingAsync = null; Resources.cache.Clear();
			PlayerPrefs.DeleteAll(); Input.Clear(); Time.Reset(); Application.Reset(); Physics.Reset();
		}

		// ---- the loop ----
		public static void Boot(string scene) { LoadNow(scene); }
		public static void Run(float seconds) { int n = Mathf.CeilToInt(seconds / FrameStep - 0.001f); for (int i = 0; i < n; i++) Frame(); }
		public static void Frame()
		{
			Time.Advance(FrameStep);
			RunStarts();
			// FixedUpdate and the physics step run exactly once per frame whenever timeScale is
			// above zero, however long FrameStep is. Unity instead runs them zero or more times
			// per frame, to keep pace with Time.fixedDeltaTime.
			if (Time.timeScale > 0f) { ForEachBehaviour("FixedUpdate"); Physics.Step(); }
			RunStarts();
			ForEachBehaviour("Update");
			foreach (var c in Components().Where(c => c.go.activeInHierarchy)) c.Tick(Time.deltaTime);
			RunInvokes();
			ResumeCoroutines(false);
			ForEachBehaviour("LateUpdate");
			// This stub calls OnGUI once per frame, while Unity calls it several times per frame,
			// once for each GUI event such as layout and repaint.
			ForEachBehaviour("OnGUI");
			ResumeCoroutines(true);
			Input.EndFrame();
			RunDestroys();
			if (pendingAsync != null) pendingAsync.Step();
			if (pendingScene != null) { var s = pendingScene; pendingScene = null; LoadNow(s); }
		}

		internal static IEnumerable<GameObject> Objects() { return objects.Where(g => !g.destroyed).ToList(); }
		static IEnumerable<Component> Components() { return objects.ToList().Where(g => !g.destroyed).SelectMany(g => g.components.ToList()).Where(c => !c.destroyed); }
		internal static IEnumerable<Object> Find(Type type) { return Components().Where(c => type.IsInstanceOfType(c) && c.go.activeInHierarchy).Cast<Object>().Concat(type.IsAssignableFrom(typeof(GameObject)) ? Objects() : Enumerable.Empty<Object>()); }
		internal static GameObject FindByName(string name)
		{
			if (name.Contains('/'))
			{
				var parts = name.TrimStart('/').Split(new[] { '/' }, 2);
				foreach (var r in Objects().Where(g => g.transform.parent == null && g.name == parts[0] && g.activeInHierarchy))
				{ var t = r.transform.Find(parts[1]); if (t != null && t.gameObject.activeInHierarchy) return t.gameObject; }
				return null;
			}
			return Objects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		internal static void Register(GameObject g) { objects.Add(g); }
		internal static T[] ToArray<T>(IEnumerable<Component> items, Type type) { var l = items.ToList(); var a = Array.CreateInstance(type, l.Count); for (int i = 0; i < l.Count; i++) a.SetValue(l[i], i); return (T[])(object)a; }
		static readonly Dictionary<string, Type> typeNames = new Dictionary<string, Type>();
		internal static Type TypeByName(string n)
		{
			if (!typeNames.TryGetValue(n, out var t))
				typeNames[n] = t = typeof(Engine).Assembly.GetTypes().FirstOrDefault(x => x.Name == n || x.FullName == n);
			return t;
		}

		// ---- lifecycle ----
		internal static Component AddComponent(GameObject g, Type type)
		{
			if (type == null) return null;
			var c = (Component)Activator.CreateInstance(type, true);
			g.Attach(c);
			if (g.asset) return c;
			if (building == Building.Scene) pendingAwake.Add(c); else Wake(c);
			return c;
		}
		static void Wake(Component c)
		{
			if (c.destroyed || !c.go.activeInHierarchy || !(c is MonoBehaviour b) || b.awoken) return;
			b.awoken = true;
			Call(b, "Awake");
			if (b.enabledValue && !b.destroyed) Call(b, "OnEnable");
		}
		internal static void ActiveChanged(GameObject g, bool nowActive)
		{
			foreach (var o in g.Tree(true).Where(o => o == g || o.activeSelfValue).ToList())
				foreach (var b in o.components.OfType<MonoBehaviour>().ToList())
				{
					if (nowActive) { if (!b.awoken) Wake(b); else if (b.enabledValue) Call(b, "OnEnable"); }
					else if (b.awoken && b.enabledValue) { Call(b, "OnDisable"); StopCoroutines(b, c => true); }
				}
		}
		internal static void EnabledChanged(Behaviour b, bool on)
		{
			if (!(b is MonoBehaviour m)) return;
			if (!m.awoken) { if (on) Wake(m); return; }
			Call(m, on ? "OnEnable" : "OnDisable");
		}
		static void RunStarts()
		{
			foreach (var b in Components().OfType<MonoBehaviour>().Where(b => b.awoken && !b.started && b.enabledValue && b.go.activeInHierarchy).ToList())
			{ if (b.destroyed || b.started) continue; b.started = true; Call(b, "Start"); }
		}
		static void ForEachBehaviour(string message)
		{
			foreach (var b in Components().OfType<MonoBehaviour>().ToList())
				if (b.started && b.enabledValue && !b.destroyed && b.go.activeInHierarchy && Method(b.GetType(), message, 0) != null) Call(b, message);
		}

		// ---- messages ----
		static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();
		static MethodInfo[] Methods(Type t, string name)
		{
			if (methodCache.TryGetValue((t, name), out var m)) return m;
			var list = new List<MethodInfo>();
			for (var x = t; x != null && x != typeof(object); x = x.BaseType)
				list.AddRange(x.GetMethods(All | BindingFlags.DeclaredOnly).Where(mi => mi.Name == name && mi.GetParameters().Length <= 2 && !mi.IsGenericMethod && !list.Any(o => o.GetBaseDefinition() == mi.GetBaseDefinition())));
			return methodCache[(t, name)] = list.ToArray();
		}
		static MethodInfo Method(Type t, string name, int args) { return Methods(t, name).FirstOrDefault(m => m.GetParameters().Length == args); }
		internal static bool Has(Component c, string name) { return Methods(c.GetType(), name).Length > 0; }

		internal static object Convert(object value, Type to)
		{
			if (value == null) return to.IsValueType ? Activator.CreateInstance(to) : null;
			if (to.IsInstanceOfType(value)) return value;
			if (to == typeof(bool) && value is IConvertible) return System.Convert.ToDouble(value) != 0;
			if (to.IsEnum) return Enum.ToObject(to, System.Convert.ToInt32(value));
			if ((to == typeof(int) || to == typeof(long) || to == typeof(short)) && (value is float || value is double)) return System.Convert.ChangeType((long)System.Convert.ToDouble(value), to);
			if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(to)) return System.Convert.ChangeType(value, to, System.Globalization.CultureInfo.InvariantCulture);
			throw new ArgumentException("cannot pass " + value.GetType().Name + " as " + to.Name);
		}
		/// <summary>Calls a method by name on a component, as Unity's messages do: with the argument converted, or without it.</summary>
		public static object Call(Component c, string name, object value = null, bool hasValue = false)
		{
			var ms = Methods(c.GetType(), name);
			var m = (hasValue ? ms.FirstOrDefault(x => x.GetParameters().Length == 1) : null) ?? ms.FirstOrDefault(x => x.GetParameters().Length == 0) ?? ms.FirstOrDefault(x => x.GetParameters().Length == 1);
			if (m == null) return null;
			var ps = m.GetParameters();
			object result;
			try { result = m.Invoke(c, ps.Length == 0 ? null : new[] { Convert(hasValue ? value : null, ps[0].ParameterType) }); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
			if (result is IEnumerator r && c is MonoBehaviour b && m.ReturnType == typeof(IEnumerator) && name != "StartCoroutine") return StartCoroutine(b, r, name);
			return result;
		}
		internal static void Send(GameObject g, string name, object value, bool hasValue, SendMessageOptions options)
		{
			if (g.destroyed) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
			if (!g.activeInHierarchy) return;
			bool any = false;
			foreach (var c in g.components.ToList())
				if (!c.destroyed && c is MonoBehaviour && Methods(c.GetType(), name).Length > 0) { any = true; Call(c, name, value, hasValue); }
			if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver! (" + g.name + ")");
		}
		internal static void Broadcast(IEnumerable<GameObject> gs, string name, object value, bool hasValue, SendMessageOptions options)
		{
			bool any = false;
			foreach (var g in gs.ToList())
				if (g.components.Any(c => c is MonoBehaviour && Methods(c.GetType(), name).Length > 0)) { any = true; Send(g, name, value, hasValue, options); }
			if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("BroadcastMessage " + name + " has no receiver!");
		}
		/// <summary>Sends a message to every MonoBehaviour in the scene (with or without its argument).</summary>
		public static void SendToAll(string name, params object[] args)
		{
			foreach (var b in Components().OfType<MonoBehaviour>().Where(b => b.go.activeInHierarchy).ToList())
				if (!b.destroyed && Methods(b.GetType(), name).Length > 0) Call(b, name, args.Length > 0 ? args[0] : null, args.Length > 0);
		}

		// ---- coroutines and invokes ----
		internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator r, string method)
		{
			var c = new Coroutine { owner = b, routine = r, method = method };
			coroutines.Add(c);
			Step(c);
			return c;
		}
		static void Step(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (!more) { c.done = true; coroutines.Remove(c); return; }
			object y = c.routine.Current;
			if (y is IEnumerator nested) y = StartCoroutine(c.owner, nested, null);
			c.wait = y; c.yieldFrame = Time.frameCount;
			if (y is WaitForSeconds w) c.waitUntil = Time.time + w.seconds;
		}
		static bool Ready(Coroutine c, bool endOfFrame)
		{
			switch (c.wait)
			{
				case WaitForEndOfFrame _: return endOfFrame;
				case WaitForSeconds _: return !endOfFrame && Time.time >= c.waitUntil - 1e-5f;
				case Coroutine o: return !endOfFrame && o.done;
				case AsyncOperation a: return !endOfFrame && a.isDone;
				case CustomYieldInstruction y: return !endOfFrame && !y.keepWaiting;
				default: return !endOfFrame && Time.frameCount > c.yieldFrame;
			}
		}
		static void ResumeCoroutines(bool endOfFrame)
		{
			foreach (var c in coroutines.ToList())
			{
				if (c.done) continue;
				if (c.owner.destroyed || !c.owner.go.activeInHierarchy) { c.done = true; coroutines.Remove(c); continue; }
				if (Ready(c, endOfFrame)) Step(c);
			}
		}
		internal static void StopCoroutines(MonoBehaviour b, Func<Coroutine, bool> which)
		{
			foreach (var c in coroutines.Where(c => c.owner == b && which(c)).ToList()) { c.done = true; coroutines.Remove(c); }
		}
		internal static void AddInvoke(MonoBehaviour b, string m, float t, float rate) { invokes.Add((b, m, Time.time + t, rate)); }
		internal static void CancelInvoke(MonoBehaviour b, string m) { invokes.RemoveAll(i => i.b == b && (m == null || i.m == m)); }
		internal static bool IsInvoking(MonoBehaviour b, string m) { return invokes.Any(i => i.b == b && (m == null || i.m == m)); }
		static void RunInvokes()
		{
			foreach (var i in invokes.ToList())
			{
				if (i.b.destroyed) { invokes.Remove(i); continue; }
				if (Time.time < i.at - 1e-5f || !i.b.go.activeInHierarchy) continue;
				int k = invokes.IndexOf(i);
				if (k < 0) continue;
				if (i.rate < 0) invokes.RemoveAt(k); else invokes[k] = (i.b, i.m, i.at + Mathf.Max(i.rate, FrameStep), i.rate);
				Call(i.b, i.m);
			}
		}

		// ---- instantiate and destroy ----
		internal static Object Clone(Object original, Vector3? pos, Quaternion? rot, Transform parent)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null) return CloneAsset(original);
			var map = new Dictionary<Object, Object>();
			var prev = building; building = Building.Asset;
			GameObject copy;
			try { copy = CloneTree(src, map); } finally { building = prev; }
			foreach (var kv in map.ToList()) if (kv.Key is Component sc && !(sc is Transform)) CopyFields(sc, (Component)kv.Value, map);
			copy.name = src.name + "(Clone)";
			if (parent != null) copy.transform.SetParent(parent, false);
			if (pos.HasValue) copy.transform.position = pos.Value;
			if (rot.HasValue) copy.transform.rotation = rot.Value;
			Activate(copy);
			return original is GameObject ? copy : map[original];
		}
		static Object CloneAsset(Object o)
		{
			var c = (Object)Activator.CreateInstance(o.GetType(), true);
			for (var t = o.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (var f in t.GetFields(All | BindingFlags.DeclaredOnly)) if (!f.IsInitOnly) f.SetValue(c, f.GetValue(o));
			c.name = o.name + "(Clone)";
			return c;
		}
		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			var g = new GameObject(src.name) { tag = src.tag, layer = src.layer, activeSelfValue = src.activeSelfValue, isStatic = src.isStatic };
			map[src] = g; map[src.transform] = g.transform;
			g.transform.localPosition = src.transform.localPosition; g.transform.localRotation = src.transform.localRotation; g.transform.localScale = src.transform.localScale;
			foreach (var c in src.components.Where(c => !(c is Transform) && !c.destroyed))
			{
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				g.Attach(n); map[c] = n;
			}
			foreach (var ch in src.transform.children.Where(c => !c.destroyed)) CloneTree(ch.gameObject, map).transform.SetParent(g.transform, false);
			return g;
		}
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			// This copies every instance field declared below MonoBehaviour, Behaviour or
			// Component, private and non-serialized ones included. Unity's Instantiate copies only
			// serialized fields (public, or marked SerializeField) and leaves the rest at their
			// initial values.
			for (var t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(All | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && !f.IsLiteral) f.SetValue(to, Remap(f.GetValue(from), map));
			if (from is Behaviour b) ((Behaviour)to).enabledValue = b.enabledValue;
			if (from is Animation an) foreach (AnimationState st in an) ((Animation)to).AddClip(st.clip, st.name);
		}
		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out var m) ? m : v;
			if (v is Array a)
			{
				var n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
				return n;
			}
			if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				var n = (IList)Activator.CreateInstance(v.GetType());
				foreach (var x in l) n.Add(Remap(x, map));
				return n;
			}
			return v;
		}
		/// <summary>Registers a tree built as an asset into the scene and wakes it (Awake/OnEnable in order).</summary>
		internal static void Activate(GameObject root)
		{
			var all = root.Tree(true).ToList();
			foreach (var g in all) { g.asset = false; objects.Add(g); }
			Prepare?.Invoke(root);
			foreach (var g in all) foreach (var c in g.components.ToList()) Wake(c);
		}
		internal static void Destroy(Object o, float t)
		{
			if (o == null) return;
			destroyQueue.Add((o, Time.time + t));
		}
		static void RunDestroys()
		{
			foreach (var d in destroyQueue.ToList())
				if (Time.time >= d.at - 1e-5f) { destroyQueue.Remove(d); DestroyNow(d.o); }
		}
		internal static void DestroyNow(Object o)
		{
			if (o == null) return;
			if (o is GameObject g) { g.transform.SetParent(null, true); Kill(g); }
			else if (o is Component c)
			{
				// Destroying a Transform is silently ignored here. Unity also refuses to destroy a
				// Transform, but it logs an error when asked to.
				if (c is Transform) return;
				if (c is MonoBehaviour b && b.awoken) { if (b.enabledValue && b.go.activeInHierarchy) Call(b, "OnDisable"); Call(b, "OnDestroy"); }
				c.destroyed = true; c.go.components.Remove(c);
			}
			else o.destroyed = true;
		}
		static void Kill(GameObject g)
		{
			if (g.destroyed) return;
			foreach (var ch in g.transform.children.ToList()) Kill(ch.gameObject);
			foreach (var b in g.components.OfType<MonoBehaviour>().Where(b => b.awoken).ToList())
			{ if (b.enabledValue && g.activeInHierarchy) Call(b, "OnDisable"); Call(b, "OnDestroy"); }
			foreach (var c in g.components) c.destroyed = true;
			g.destroyed = true;
			coroutines.RemoveAll(c => c.owner.go == g);
			invokes.RemoveAll(i => i.b.go == g);
			objects.Remove(g);
		}

		// ---- scenes ----
		internal static void RequestLoad(string name) { pendingScene = name; }
		internal static AsyncOperation RequestLoadAsync(string name) { return pendingAsync = new AsyncOperation(name); }
		internal static void AsyncDone(AsyncOperation a) { if (pendingAsync == a) pendingAsync = null; pendingScene = a.scene; }
		internal static string SceneName(int index) { return index >= 0 && index < Scenes.Count ? Scenes[index].Key : "Scene " + index; }
		static void LoadNow(string name)
		{
			foreach (var g in objects.Where(g => g.transform.parent == null && !g.keepOnLoad).ToList()) Kill(g);
			destroyQueue.RemoveAll(d => d.o == null);
			int index = Scenes.FindIndex(s => s.Key == name);
			Application.loadedLevelName = name; Application.loadedLevel = index;
			Time.levelLoadTime = Time.time;
			Console.WriteLine("[scene] " + name + (index < 0 ? " (not in the scene table: empty scene)" : ""));
			// A name that is not in Scenes still tears down the current scene and loads an empty
			// one, with loadedLevel set to -1. Unity instead logs an error and keeps the current
			// scene.
			if (index >= 0)
			{
				var before = new HashSet<GameObject>(objects);
				building = Building.Scene;
				try { Scenes[index].Value(); } finally { building = Building.None; }
				var made = objects.Where(g => !before.Contains(g)).ToList();
				foreach (var g in made.Where(g => g.transform.parent == null)) Prepare?.Invoke(g);
				var wake = pendingAwake.ToList(); pendingAwake.Clear();
				foreach (var g in made) foreach (var c in g.components.ToList()) Wake(c);
				foreach (var c in wake) Wake(c);
			}
			SendToAll("OnLevelWasLoaded", index);
			RunStarts();
			Loaded?.Invoke(name);
		}
		internal static GameObject BuildPrefab(string path)
		{
			if (!Prefabs.TryGetValue(path, out var build)) return null;
			var prev = building; building = Building.Asset;
			try
			{
				var g = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
				build(g);
				Prepare?.Invoke(g);
				return g;
			}
			finally { building = prev; }
		}
	}

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	/// <summary>
	/// This type has no case in Ready, so a coroutine yielding it falls to the default case and
	/// resumes on the next frame after Update. Unity resumes it after FixedUpdate.
	/// </summary>
	public sealed class WaitForFixedUpdate : YieldInstruction { }
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}
	public class AsyncOperation : YieldInstruction
	{
		internal string scene;
		/// <summary>
		/// progress and isDone are public writable fields here, while in Unity they are read-only
		/// properties.
		/// </summary>
		public float progress;
		public bool isDone;
		public bool allowSceneActivation = true;
		public int priority;
		internal AsyncOperation(string scene) { this.scene = scene; }
		internal void Step()
		{
			// Progress rises by 0.3 each frame, so with allowSceneActivation true it reaches 0.9
			// on the third Step (0.3, 0.6, then 0.90000004 clamped to 0.9). It then jumps to 1,
			// sets isDone and passes the scene to Engine, which loads it at that same frame's end.
			// Unity's progress follows the actual loading work instead.
			progress = Mathf.Min(0.9f, progress + 0.3f);
			if (progress >= 0.9f && allowSceneActivation) { progress = 1f; isDone = true; Engine.AsyncDone(this); }
		}
	}
}
