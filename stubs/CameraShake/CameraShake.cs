// Stand-in for Thinksquirrel's CameraShake: plain, a shake is counted and logged, the camera does not move.
using System;
using UnityEngine;

namespace ThinksquirrelSoftware.Utilities
{
	public class CameraShake : MonoBehaviour
	{
		public static CameraShake instance { get; private set; }
		public static int shakeCount { get; private set; }

		void Awake() { if (instance == null) instance = this; }
		void OnDestroy() { if (instance == this) instance = null; }

		public static void Shake(int numberOfShakes, Vector3 shakeAmount, Vector3 rotationAmount, float distance, float speed, float decay, float uiShakeModifier, bool multiplyByTimeScale, Action callback)
		{
			shakeCount++;
			Debug.Log("CameraShake: " + numberOfShakes + " shakes");
			if (callback != null) callback();
		}
	}
}
