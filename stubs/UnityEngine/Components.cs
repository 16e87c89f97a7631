// Stand-in for UnityEngine's built-in components and assets (animation, audio, rendering, camera, GUI elements):
// plain state that changes with time; nothing is drawn or heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum AnimationCullingType { AlwaysAnimate = 0, BasedOnRenderers = 1 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
	public enum AnimationBlendMode { Blend = 0, Additive = 1 }

	public class AnimationClip : Object
	{
		public float length = 1f, frameRate = 30f;
		public WrapMode wrapMode;
		public AnimationClip() { name = "clip"; }
	}

	public class AnimationState : TrackedReference
	{
		public AnimationClip clip;
		public string name;
		public float time, speed = 1f, weight, normalizedSpeed = 1f;
		public bool enabled;
		public int layer;
		public WrapMode wrapMode;
		public AnimationBlendMode blendMode;
		public float length { get { return clip.length; } }
		public float normalizedTime { get { return length > 0 ? time / length : 0; } set { time = value * length; } }
		public void AddMixingTransform(Transform mix) { }
		public void AddMixingTransform(Transform mix, bool recursive) { }
	}
	public class TrackedReference { }

	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> states = new List<AnimationState>();
		public AnimationClip clip;
		public bool playAutomatically = true, animatePhysics;
		public WrapMode wrapMode;
		public AnimationCullingType cullingType;
		/// <summary>Length given to a clip the component is asked for but was never given.</summary>
		public static float DefaultClipLength = 1f;
		/// <summary>
		/// Asking for a name the component was never given creates a state for it, with a clip of
		/// DefaultClipLength, where Unity returns null.
		/// </summary>
		public AnimationState this[string name] { get { return State(name, true); } }
		AnimationState State(string name, bool create)
		{
			var s = states.FirstOrDefault(x => x.name == name);
			if (s == null && create && name != null)
			{
				var c = clip != null && clip.name == name ? clip : new AnimationClip { name = name, length = DefaultClipLength };
				s = new AnimationState { clip = c, name = name };
				states.Add(s);
			}
			return s;
		}
		public void AddClip(AnimationClip c, string name) { var s = State(name, false); if (s != null) states.Remove(s); states.Add(new AnimationState { clip = c, name = name, wrapMode = c.wrapMode }); }
		public void RemoveClip(string name) { states.RemoveAll(s => s.name == name); }
		public AnimationClip GetClip(string name) { return State(name, false)?.clip; }
		public int GetClipCount() { return states.Count; }
		public IEnumerator GetEnumerator() { return states.ToList().GetEnumerator(); }
		public bool isPlaying { get { return states.Any(s => s.enabled); } }
		public bool IsPlaying(string name) { var s = State(name, false); return s != null && s.enabled; }
		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(PlayMode mode) { return Play(); }
		public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }
		public bool Play(string name, PlayMode mode)
		{
			var s = State(name, true);
			if (s == null) return false;
			foreach (var o in states) if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) { o.enabled = false; o.time = 0; }
			if (!s.enabled) s.time = 0;
			s.enabled = true; s.weight = 1;
			return true;
		}
		/// <summary>
		/// Cross-fades start the clip at once at full weight and ignore fadeLength, unlike Unity,
		/// which blends over that time.
		/// </summary>
		public void CrossFade(string name) { Play(name); }
		public void CrossFade(string name, float fadeLength) { Play(name); }
		public void CrossFade(string name, float fadeLength, PlayMode mode) { Play(name, mode); }
		public void Blend(string name) { Blend(name, 1f); }
		public void Blend(string name, float targetWeight) { Blend(name, targetWeight, 0.3f); }
		/// <summary>
		/// The weight is set at once and fadeLength is ignored; Unity moves the weight toward
		/// targetWeight over fadeLength.
		/// </summary>
		public void Blend(string name, float targetWeight, float fadeLength) { var s = State(name, true); if (!s.enabled) s.time = 0; s.enabled = targetWeight > 0; s.weight = targetWeight; }
		/// <summary>
		/// Queued plays start at once and return the state itself, while Unity waits for the
		/// playing clips to end and returns a new copy of the state.
		/// </summary>
		public AnimationState PlayQueued(string name) { Play(name); return State(name, false); }
		public AnimationState PlayQueued(string name, QueueMode mode) { return PlayQueued(name); }
		public AnimationState CrossFadeQueued(string name) { return PlayQueued(name); }
		public AnimationState CrossFadeQueued(string name, float fade, QueueMode mode) { return PlayQueued(name); }
		public void Stop() { foreach (var s in states) { s.enabled = false; s.time = 0; } }
		public void Stop(string name) { var s = State(name, false); if (s != null) { s.enabled = false; s.time = 0; } }
		public void Rewind() { foreach (var s in states) s.time = 0; }
		public void Rewind(string name) { var s = State(name, false); if (s != null) s.time = 0; }
		public void Sample() { }
		public void SyncLayer(int layer) { }
		internal override void Tick(float dt)
		{
			if (!enabledValue) return;
			foreach (var s in states.Where(s => s.enabled))
			{
				s.time += dt * s.speed;
				var mode = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode != WrapMode.Default ? wrapMode : s.clip.wrapMode;
				if (s.time >= s.length && mode != WrapMode.Loop && mode != WrapMode.PingPong && mode != WrapMode.ClampForever) { s.enabled = false; s.time = 0; }
			}
		}
	}

	public class AudioClip : Object { public float length = 1f; public int frequency = 44100, channels = 1, samples = 44100; }
	public enum AudioRolloffMode { Logarithmic, Linear, Custom }
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f, time, minDistance = 1f, maxDistance = 500f, panLevel, spatialBlend, dopplerLevel = 1f, priority;
		public bool loop, mute, playOnAwake = true, ignoreListenerVolume, bypassEffects;
		public AudioRolloffMode rolloffMode;
		public readonly List<string> Played = new List<string>();
		float left;
		public bool isPlaying { get { return left > 0; } }
		public void Play() { Play(0); }
		/// <summary>
		/// The delay here and in PlayDelayed is ignored and playback starts at once, unlike Unity,
		/// which waits before playing.
		/// </summary>
		public void Play(ulong delay) { if (clip == null) return; Played.Add(clip.name); left = loop ? float.MaxValue : clip.length / Mathf.Max(0.01f, Mathf.Abs(pitch)); time = 0; }
		public void PlayDelayed(float delay) { Play(); }
		public void PlayOneShot(AudioClip c) { if (c != null) Played.Add(c.name); }
		public void PlayOneShot(AudioClip c, float volumeScale) { PlayOneShot(c); }
		public void Stop() { left = 0; time = 0; }
		public void Pause() { left = 0; }
		public static void PlayClipAtPoint(AudioClip c, Vector3 p) { }
		public static void PlayClipAtPoint(AudioClip c, Vector3 p, float v) { }
		internal override void Tick(float dt) { if (left > 0) { left -= dt; time += dt; } }
	}
	public class AudioListener : Behaviour { public static float volume = 1f; public static bool pause; }

	/// <summary>
	/// Any name gives a new shader, where Unity returns null for a shader it cannot find.
	/// </summary>
	public class Shader : Object { public static Shader Find(string name) { return new Shader { name = name }; } public int renderQueue; }
	public class Texture : Object { public int width = 64, height = 64; public FilterMode filterMode; public TextureWrapMode wrapMode; }
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureWrapMode { Repeat, Clamp }
	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int w, int h) { width = w; height = h; }
		public void SetPixel(int x, int y, Color c) { }
		/// <summary>
		/// Pixels are not stored: reads give clear whatever was set, unlike Unity.
		/// </summary>
		public Color GetPixel(int x, int y) { return Color.clear; }
		public void Apply() { }
	}
	public class RenderTexture : Texture { }
	public class Material : Object
	{
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		public Shader shader;
		public int renderQueue;
		public Material(Shader s) { shader = s; name = s?.name; }
		public Material(Material m) { shader = m.shader; name = m.name; foreach (var kv in m.props) props[kv.Key] = kv.Value; }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return props.TryGetValue("_Offset", out var v) ? (Vector2)v : Vector2.zero; } set { props["_Offset"] = value; } }
		public Vector2 mainTextureScale { get { return props.TryGetValue("_Scale", out var v) ? (Vector2)v : Vector2.one; } set { props["_Scale"] = value; } }
		public void SetColor(string n, Color c) { props[n] = c; }
		public Color GetColor(string n) { return props.TryGetValue(n, out var v) ? (Color)v : Color.white; }
		public void SetFloat(string n, float f) { props[n] = f; }
		public float GetFloat(string n) { return props.TryGetValue(n, out var v) ? (float)v : 0f; }
		public void SetTexture(string n, Texture t) { props[n] = t; }
		public Texture GetTexture(string n) { return props.TryGetValue(n, out var v) ? (Texture)v : null; }
		/// <summary>
		/// Every property name counts as present, where Unity answers from the material's shader.
		/// </summary>
		public bool HasProperty(string n) { return true; }
		public void SetTextureOffset(string n, Vector2 o) { props[n + "_Offset"] = o; }
	}

	public class Renderer : Component
	{
		public bool enabled = true, castShadows, receiveShadows, isVisible = true;
		public Material sharedMaterial;
		Material instance;
		public Material[] sharedMaterials = new Material[0];
		public Material material
		{
			get { if (instance == null) instance = sharedMaterial != null ? new Material(sharedMaterial) : new Material((Shader)null) { name = name }; return instance; }
			set { instance = value; sharedMaterial = value; }
		}
		public Material[] materials { get { return sharedMaterials.Length == 0 ? new[] { material } : sharedMaterials; } set { sharedMaterials = value; } }
		/// <summary>
		/// A unit box at the object's position, not the extent of the mesh as in Unity.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, Vector3.one); } }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh; }
	public class LineRenderer : Renderer { public void SetPosition(int i, Vector3 p) { } public void SetVertexCount(int n) { } public void SetWidth(float a, float b) { } }
	public class TrailRenderer : Renderer { public float time; }
	public class ParticleRenderer : Renderer { }
	public class Mesh : Object { public Vector3[] vertices = new Vector3[0]; public Bounds bounds; }
	public class MeshFilter : Component { public Mesh mesh, sharedMesh; }
	public class TextMesh : Component { public string text = ""; public Color color = Color.white; public int fontSize; }

	public class ParticleSystem : Component
	{
		bool? playing;	// unset: plays from the start when playOnAwake
		public int maxParticles = 1000;
		public float emissionRate = 10f, startSize = 1f, startSpeed = 1f, startLifetime = 1f, duration = 1f, playbackSpeed = 1f, time;
		public bool enableEmission = true, loop = true, playOnAwake = true;
		public Color startColor = Color.white;
		public bool isPlaying { get { return playing ?? playOnAwake; } }
		public bool isStopped { get { return !isPlaying; } }
		public void Play() { playing = true; time = 0; }
		public void Play(bool withChildren) { Play(); }
		public void Stop() { playing = false; }
		public void Stop(bool withChildren) { playing = false; }
		/// <summary>
		/// Pausing is a stop here, so isStopped turns true, whereas in Unity a paused system is not
		/// stopped.
		/// </summary>
		public void Pause() { playing = false; }
		// A system that does not loop stops after its duration.
		internal override void Tick(float dt) { if (isPlaying && !loop && (time += dt * playbackSpeed) >= duration) playing = false; }
		public void Clear() { }
		public void Emit(int count) { }
	}
	public class ParticleEmitter : Component
	{
		public bool emit = true, enabled = true;
		public float minSize, maxSize, minEnergy, maxEnergy, minEmission, maxEmission;
		public Vector3 worldVelocity, localVelocity;
		public void Emit() { }
		public void Emit(int count) { }
		public void ClearParticles() { }
	}
	public class ParticleAnimator : Component { public bool autodestruct; }

	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f, depth, orthographicSize = 5f, aspect = 16f / 9f;
		public bool orthographic;
		public int cullingMask = -1;
		public Color backgroundColor;
		public CameraClearFlags clearFlags;
		public Rect rect = new Rect(0, 0, 1, 1);
		public float pixelWidth { get { return Screen.width; } }
		public float pixelHeight { get { return Screen.height; } }
		public static Camera main { get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); } }
		public static Camera mainCamera { get { return main; } }
		public static Camera[] allCameras { get { return FindObjectsOfType<Camera>().Where(c => c.enabled).ToArray(); } }
		/// <summary>
		/// Perspective only: orthographic and rect are ignored, unlike Unity.
		/// </summary>
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			var l = transform.InverseTransformPoint(p);
			float h = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * Mathf.Max(l.z, 1e-4f);
			return new Vector3(0.5f + l.x / (h * aspect) * 0.5f, 0.5f + l.y / h * 0.5f, l.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p) { var v = WorldToViewportPoint(p); return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z); }
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			float h = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * v.z;
			return transform.TransformPoint(new Vector3((v.x - 0.5f) * 2f * h * aspect, (v.y - 0.5f) * 2f * h, v.z));
		}
		public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z)); }
		public Vector3 ScreenToViewportPoint(Vector3 s) { return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z); }
		/// <summary>
		/// The ray starts at the camera position, not on the near clip plane as in Unity.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 s) { var far = ScreenToWorldPoint(new Vector3(s.x, s.y, 1f)); return new Ray(transform.position, far - transform.position); }
		public Ray ViewportPointToRay(Vector3 v) { return ScreenPointToRay(new Vector3(v.x * Screen.width, v.y * Screen.height, 0)); }
	}
	public class GUILayer : Behaviour { }
	public class FlareLayer : Behaviour { }

	public class GUIElement : Behaviour
	{
		public bool HitTest(Vector3 screenPosition) { return enabled && GetScreenRect().Contains(new Vector2(screenPosition.x, screenPosition.y)); }
		public bool HitTest(Vector3 screenPosition, Camera camera) { return HitTest(screenPosition); }
		/// <summary>
		/// The base rect is empty and GUIText keeps it, whereas Unity gives a GUIText the area of
		/// its text.
		/// </summary>
		public virtual Rect GetScreenRect() { return new Rect(0, 0, 0, 0); }
	}
	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
		public override Rect GetScreenRect()
		{
			var p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}
	public class GUIText : GUIElement
	{
		public string text = "";
		public Color color = Color.white;
		public int fontSize;
		public Material material = new Material((Shader)null);
		public Vector2 pixelOffset;
	}

	public enum LightType { Spot, Directional, Point }
	public class Light : Behaviour { public float intensity = 1f, range = 10f, spotAngle = 30f; public Color color = Color.white; public LightType type; }
	public class Projector : Behaviour { public Material material; public float fieldOfView, orthographicSize; }
	public class ScriptableObject : Object { public static T CreateInstance<T>() where T : ScriptableObject { return Activator.CreateInstance<T>(); } }
	public class Font : Object { }
	public class Sprite : Object { }
}
