/*
 * Starts the Anti-Cheat Toolkit detectors chosen by the inspector toggles, but only on clients
 * that are not the Photon master client. Each detector gets its own callback, which sets the
 * matching hidden flag, logs a warning and quits the application.
 */
using UnityEngine;
using CodeStage.AntiCheat.Detectors;

public class Anti_Cheet_Controller : MonoBehaviour {
	public bool speedHack;
	public bool injection;
	public bool obscuredTypeCheat;
	public bool wallHackCheat;

	[HideInInspector]
	public bool injectionDetected;
	[HideInInspector]
	public bool speedHackDetected;
	[HideInInspector]
	public bool obscuredTypeCheatDetected;
	[HideInInspector]
	public bool wallHackCheatDetected;

	void Start () {
		// The host never starts a detector, so only other clients run checks, and this is decided
		// once, when Start runs.
		if (PhotonNetwork.isMasterClient) {
			return;
		}
		if (speedHack) {
			SpeedHackDetector.StartDetection(OnSpeedHackDetected);
		}

		if (injection) {
			InjectionDetector.StartDetection(OnInjectionDetected);
		}

		if (obscuredTypeCheat) {
			ObscuredCheatingDetector.StartDetection(OnObscuredTypeCheatingDetected);
			ObscuredCheatingDetector.Instance.autoDispose = true;
			ObscuredCheatingDetector.Instance.keepAlive = true;
		}

		if (wallHackCheat) {
			WallHackDetector.StartDetection(OnWallHackDetected);
		}
	}

	/// <summary>
	/// The flag is set before quitting, so it shows which check fired.
	/// </summary>
	void OnSpeedHackDetected() {
		speedHackDetected = true;
		Debug.LogWarning("Speed hack detected!");
		Application.Quit();
	}

	void OnInjectionDetected() {
		injectionDetected = true;
		Debug.LogWarning("Injection detected!");
		Application.Quit();
	}
	void OnObscuredTypeCheatingDetected() {
		obscuredTypeCheatDetected = true;
		Debug.LogWarning("Obscured type cheating detected!");
		Application.Quit();
	}	
	void OnWallHackDetected() {
		wallHackCheatDetected = true;
		Debug.LogWarning("Wall hack detected!");
		Application.Quit();
	}
}
