// Stand-in for CodeStage Anti-Cheat Toolkit detectors: they detect nothing by themselves; RaiseDetection lets a test raise one.
using System;
using UnityEngine;

namespace CodeStage.AntiCheat.Detectors
{
	public abstract class ActDetectorBase<T> : MonoBehaviour where T : ActDetectorBase<T>
	{
		public static T Instance { get; private set; }
		public bool autoDispose;
		public bool keepAlive;
		Action detected;

		/// <summary>
		/// Unlike the toolkit's detectors, which monitor the game themselves, this stub only stores
		/// the callback, and only RaiseDetection calls it.
		/// </summary>
		public static void StartDetection(Action callback)
		{
			if (Instance == null) Instance = new GameObject(typeof(T).Name).AddComponent<T>();
			Instance.detected = callback;
			Debug.Log(typeof(T).Name + ": detection started");
		}

		void Start() { if (keepAlive) DontDestroyOnLoad(gameObject); }

		public void RaiseDetection()
		{
			Action callback = detected;
			if (callback == null) return;
			if (autoDispose) { detected = null; Destroy(gameObject); }
			callback();
		}

		void OnDestroy() { if (Instance == this) Instance = null; }
	}

	public class SpeedHackDetector : ActDetectorBase<SpeedHackDetector> { }
	public class InjectionDetector : ActDetectorBase<InjectionDetector> { }
	public class ObscuredCheatingDetector : ActDetectorBase<ObscuredCheatingDetector> { }
	public class WallHackDetector : ActDetectorBase<WallHackDetector> { }
}
