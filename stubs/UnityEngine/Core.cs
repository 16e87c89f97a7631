// Stand-in for UnityEngine's static services (Time, Random, PlayerPrefs, Debug, Application, Input, Screen,
// Resources, LayerMask, SystemInfo, GUI): state kept in memory, set by the host where a device would.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, unscaledDeltaTime, realtimeSinceStartup, unscaledTime;
		public static float timeScale = 1f, fixedDeltaTime = 0.02f, maximumDeltaTime = 0.333f;
		public static int frameCount;
		internal static float levelLoadTime;
		public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
		/// <summary>
		/// fixedTime and smoothDeltaTime just mirror time and deltaTime, where Unity keeps a
		/// fixed-step clock and a smoothed delta.
		/// </summary>
		public static float fixedTime { get { return time; } }
		public static float smoothDeltaTime { get { return deltaTime; } }
		internal static void Advance(float step)
		{
			frameCount++;
			unscaledDeltaTime = step; unscaledTime += step; realtimeSinceStartup += step;
			// Each step also overwrites fixedDeltaTime with the scaled step and ignores
			// maximumDeltaTime, whereas in Unity fixedDeltaTime is a setting that frames do not
			// change. Example: timeScale 0.5 and step 0.04 give deltaTime and fixedDeltaTime 0.02.
			deltaTime = step * timeScale; time += deltaTime; fixedDeltaTime = deltaTime;
		}
		internal static void Reset() { time = deltaTime = unscaledDeltaTime = realtimeSinceStartup = unscaledTime = levelLoadTime = 0f; timeScale = 1f; frameCount = 0; }
	}

	public static class Random
	{
		/// <summary>
		/// The generator starts from seed 1, so every run draws the same numbers unless seeded,
		/// whereas Unity seeds itself differently each launch.
		/// </summary>
		static System.Random rng = new System.Random(1);
		public static int seed { set { rng = new System.Random(value); } }
		public static void InitState(int s) { seed = s; }
		public static float value { get { return (float)rng.NextDouble(); } }
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
		public static int RandomRange(int min, int max) { return Range(min, max); }
		public static float RandomRange(float min, float max) { return Range(min, max); }
		public static Vector3 insideUnitSphere { get { Vector3 v; do v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f)); while (v.sqrMagnitude > 1f); return v; } }
		public static Vector2 insideUnitCircle { get { Vector2 v; do v = new Vector2(Range(-1f, 1f), Range(-1f, 1f)); while (v.sqrMagnitude > 1f); return v; } }
		public static Vector3 onUnitSphere { get { Vector3 v; do v = insideUnitSphere; while (v.sqrMagnitude < 1e-4f); return v.normalized; } }
		public static Quaternion rotation { get { return Quaternion.Euler(Range(0f, 360f), Range(0f, 360f), Range(0f, 360f)); } }
	}

	/// <summary>The device's save store, in memory.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> store = new Dictionary<string, object>();
		public static IEnumerable<KeyValuePair<string, object>> All { get { return store.OrderBy(k => k.Key); } }
		public static void SetInt(string key, int value) { store[key] = value; }
		public static void SetFloat(string key, float value) { store[key] = value; }
		public static void SetString(string key, string value) { store[key] = value; }
		public static int GetInt(string key, int defaultValue = 0) { return store.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { return store.TryGetValue(key, out var v) && v is float f ? f : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return store.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
		public static bool HasKey(string key) { return store.ContainsKey(key); }
		public static void DeleteKey(string key) { store.Remove(key); }
		public static void DeleteAll() { store.Clear(); }
		public static void Save() { }
	}

	public static class Debug
	{
		public static bool Quiet;
		/// <summary>
		/// Quiet hides Log and LogWarning, which share the empty prefix, but never errors or
		/// exceptions; warnings get no mark of their own, unlike Unity's separate warning level.
		/// </summary>
		static void Write(string kind, object m) { if (!Quiet || kind != "") Console.WriteLine(kind + m); }
		public static void Log(object message) { Write("", message); }
		public static void Log(object message, Object context) { Write("", message); }
		public static void LogWarning(object message) { Write("", message); }
		public static void LogWarning(object message, Object context) { Write("", message); }
		public static void LogError(object message) { Write("[error] ", message); }
		public static void LogError(object message, Object context) { Write("[error] ", message); }
		public static void LogException(Exception e) { Write("[exception] ", e); }
		public static void DrawLine(Vector3 a, Vector3 b) { }
		public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
		public static void DrawLine(Vector3 a, Vector3 b, Color c, float d) { }
		public static void DrawRay(Vector3 a, Vector3 b) { }
		public static void DrawRay(Vector3 a, Vector3 b, Color c) { }
		public static void Break() { }
		public static bool isDebugBuild { get { return false; } }
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum SystemLanguage { Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown, Hungarian = Hugarian }
	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static SystemLanguage systemLanguage = Language(System.Globalization.CultureInfo.CurrentUICulture);
		// The device language is the process's UI language (LANG): the culture or a parent named as a SystemLanguage
		// ("Korean", "Chinese (Simplified)"); no language set (C/POSIX): English; another one: Unknown.
		static SystemLanguage Language(System.Globalization.CultureInfo c)
		{
			if (c.Equals(System.Globalization.CultureInfo.InvariantCulture)) return SystemLanguage.English;
			for (; !c.Equals(System.Globalization.CultureInfo.InvariantCulture); c = c.Parent)
				if (Enum.TryParse(new string(c.EnglishName.Where(char.IsLetter).ToArray()), out SystemLanguage l)) return l;
			return SystemLanguage.Unknown;
		}
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string loadedLevelName = "";
		public static int loadedLevel = -1;
		public static bool isPlaying = true, runInBackground, isEditor = false, isMobilePlatform = true;
		public static int targetFrameRate = -1;
		public static string persistentDataPath = System.IO.Path.GetTempPath(), dataPath = System.IO.Path.GetTempPath();
		public static string version = "1.0";
		/// <summary>What the player asked of the device: URLs opened, quit.</summary>
		public static readonly List<string> OpenedUrls = new List<string>();
		public static bool QuitRequested;
		public static int levelCount { get { return Engine.Scenes.Count; } }
		public static bool isLoadingLevel { get { return false; } }
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }
		public static void LoadLevel(int index) { Engine.RequestLoad(Engine.SceneName(index)); }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.RequestLoadAsync(name); }
		public static AsyncOperation LoadLevelAsync(int index) { return Engine.RequestLoadAsync(Engine.SceneName(index)); }
		public static void OpenURL(string url) { OpenedUrls.Add(url); Console.WriteLine("[open url] " + url); }
		public static void Quit() { QuitRequested = true; Console.WriteLine("[quit]"); }
		public static void CaptureScreenshot(string file) { }
		internal static void Reset()
		{
			OpenedUrls.Clear(); QuitRequested = false; systemLanguage = SystemLanguage.English; loadedLevelName = ""; loadedLevel = -1;
			platform = RuntimePlatform.Android; internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}
	}

	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public float deltaTime;
		public int tapCount;
		public TouchPhase phase;
	}

	/// <summary>Input as the host sets it: axes held, keys/buttons down this frame or held, touches, mouse.</summary>
	public static class Input
	{
		public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
		public static readonly HashSet<string> Held = new HashSet<string>(), Down = new HashSet<string>(), Up = new HashSet<string>();
		public static readonly List<Touch> Touches = new List<Touch>();
		public static Vector3 mousePosition;
		public static bool multiTouchEnabled = true;
		public static Vector3 acceleration;
		internal static void Clear() { Axes.Clear(); Held.Clear(); Down.Clear(); Up.Clear(); Touches.Clear(); }
		/// <summary>Presses a key or button for one frame.</summary>
		public static void Press(string name) { Down.Add(name); Held.Add(name); }
		/// <summary>
		/// Keys pressed this frame are released at frame end unless Sticky, so Press("Jump") gives
		/// GetButtonDown and GetButton true in that frame, GetButtonUp true in the next, and
		/// nothing after; touches that began or moved become Stationary and ended ones are dropped.
		/// </summary>
		internal static void EndFrame()
		{
			Up.Clear();
			foreach (var k in Down) if (!Sticky.Contains(k)) { Held.Remove(k); Up.Add(k); }
			Down.Clear();
			for (int i = 0; i < Touches.Count; i++) { var t = Touches[i]; if (t.phase == TouchPhase.Began || t.phase == TouchPhase.Moved) { t.phase = TouchPhase.Stationary; Touches[i] = t; } }
			Touches.RemoveAll(t => t.phase == TouchPhase.Ended);
		}
		/// <summary>Keys and buttons held until released by the host.</summary>
		public static readonly HashSet<string> Sticky = new HashSet<string>();
		public static float GetAxis(string name) { return Axes.TryGetValue(name, out var v) ? v : 0f; }
		/// <summary>
		/// Any nonzero axis snaps to 1 or -1, so an analog value of 0.3 reads as 1, where Unity's
		/// raw value keeps the device's fraction.
		/// </summary>
		public static float GetAxisRaw(string name) { var v = GetAxis(name); return v > 0 ? 1 : v < 0 ? -1 : 0; }
		/// <summary>
		/// KeyCode lookups use the enum name, as in "Space", so they match keys pressed by that
		/// exact name and not Unity's lower-case names such as "space".
		/// </summary>
		public static bool GetKey(KeyCode k) { return Held.Contains(k.ToString()); }
		public static bool GetKey(string k) { return Held.Contains(k); }
		public static bool GetKeyDown(KeyCode k) { return Down.Contains(k.ToString()); }
		public static bool GetKeyDown(string k) { return Down.Contains(k); }
		public static bool GetKeyUp(KeyCode k) { return Up.Contains(k.ToString()); }
		public static bool GetKeyUp(string k) { return Up.Contains(k); }
		public static bool GetButton(string b) { return Held.Contains(b); }
		public static bool GetButtonDown(string b) { return Down.Contains(b); }
		public static bool GetButtonUp(string b) { return Up.Contains(b); }
		public static bool GetMouseButton(int b) { return Held.Contains("Mouse" + b); }
		public static bool GetMouseButtonDown(int b) { return Down.Contains("Mouse" + b); }
		public static bool GetMouseButtonUp(int b) { return Up.Contains("Mouse" + b); }
		public static int touchCount { get { return Touches.Count; } }
		public static Touch GetTouch(int i) { return Touches[i]; }
		public static Touch[] touches { get { return Touches.ToArray(); } }
		public static bool anyKey { get { return Held.Count > 0; } }
		public static bool anyKeyDown { get { return Down.Count > 0; } }
	}

	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, Delete, UpArrow, DownArrow, RightArrow, LeftArrow,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		LeftShift, RightShift, LeftControl, RightControl, LeftAlt, RightAlt, Menu, Home, End, PageUp, PageDown,
		Mouse0, Mouse1, Mouse2, F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, KeypadPlus, KeypadMinus, Plus, Minus
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = 3 }
	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static float dpi = 320f;
		public static bool fullScreen = true;
		public static int sleepTimeout;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
		public static void SetResolution(int w, int h, bool full, int rate) { SetResolution(w, h, full); }
	}
	public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier = "host-device-0001";
		public static string deviceModel = "Host", operatingSystem = "Android (host)";
		public static int systemMemorySize = 4096;
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		public static Object Load(string path) { return Load(path, Engine.Assets.TryGetValue(path, out var t) ? t : typeof(GameObject)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type type)
		{
			string key = path + "|" + type.Name;
			// The cache is keyed by path and type, so the same path loaded as two types gives two
			// objects.
			if (cache.TryGetValue(key, out var o) && o) return o;
			if (type == typeof(GameObject) || type == typeof(Object)) o = Engine.BuildPrefab(path);
			// A path with nothing behind it gives a blank placeholder named after its last segment
			// instead of null as in Unity; for "UI/Icons/Sword" the name is "Sword".
			if (o == null)
			{
				if (type == typeof(GameObject) || type == typeof(Object)) Console.WriteLine("[resources] no prefab '" + path + "': blank placeholder");
				var prev = Engine.building; Engine.building = Engine.Building.Asset;
				try { o = type == typeof(Object) || type.IsAbstract ? new GameObject() : (Object)Activator.CreateInstance(type, true); }
				finally { Engine.building = prev; }
				o.name = path.Substring(path.LastIndexOf('/') + 1);
			}
			return cache[key] = o;
		}
		public static Object[] LoadAll(string path) { return new Object[0]; }
		public static void UnloadUnusedAssets() { }
	}

	public struct LayerMask
	{
		static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
		/// <summary>Unknown names get the next free layer from 8 on, so one name keeps one number.</summary>
		public static int NameToLayer(string name)
		{
			if (string.IsNullOrEmpty(name)) return -1;
			int i = names.IndexOf(name);
			if (i >= 0) return i;
			while (names.Count < 8) names.Add("");
			// Unity returns -1 for a name no layer has; here layers 8 to 31 are handed out in
			// order of first request, and once they are taken -1 follows.
			if (names.Count >= 32) return -1;
			names.Add(name);
			return names.Count - 1;
		}
		public static string LayerToName(int layer) { return layer >= 0 && layer < names.Count ? names[layer] : ""; }
		public static int GetMask(params string[] layerNames) { int m = 0; foreach (var n in layerNames) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; } return m; }
	}

	public sealed class GUIContent { public string text; public GUIContent(string t) { text = t; } }
	public class GUIStyle { public int fontSize; public Color normalTextColor; }
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
	public static class GUI
	{
		public static Color color = Color.white;
		public static int depth;
		/// <summary>The caption of the button the player presses: the next OnGUI that draws it gets true once.</summary>
		public static string Pressed;
		public static bool Button(Rect r, string text) { if (Pressed == null || Pressed != text) return false; Pressed = null; return true; }
		public static bool Button(Rect r, Texture t) { return t != null && Button(r, t.name); }
		public static bool Button(Rect r, string text, GUIStyle s) { return Button(r, text); }
		public static void Label(Rect r, string text) { }
		public static void Label(Rect r, string text, GUIStyle s) { }
		public static void Box(Rect r, string text) { }
		public static void DrawTexture(Rect r, Texture t) { }
		public static void DrawTexture(Rect r, Texture t, ScaleMode m) { }
	}
	public static class GUILayout
	{
		public static void Label(string text, params object[] options) { }
		/// <summary>
		/// Always false: layout buttons cannot be pressed through Pressed, unlike GUI.Button.
		/// </summary>
		public static bool Button(string text, params object[] options) { return false; }
	}
	public static class Gizmos
	{
		public static Color color;
		public static void DrawWireSphere(Vector3 c, float r) { }
		public static void DrawSphere(Vector3 c, float r) { }
		public static void DrawLine(Vector3 a, Vector3 b) { }
	}
	public static class Handheld { public static void Vibrate() { } }
}
