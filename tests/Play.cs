// Test helper: starts a scene from the host's scene table on a fresh engine and types host commands.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	/// <summary>The device language of the next Start (then English again).</summary>
	public static SystemLanguage Language = SystemLanguage.English;

	public static void Start(string scene, params (string key, object value)[] prefs)
	{
		Engine.Reset();
		PhotonNetwork.ResetLoopback();
		Application.systemLanguage = Language;
		Language = SystemLanguage.English;
		SceneTable.RegisterAll();
		foreach (var (k, v) in prefs)
			if (v is int i) EncryptedPlayerPrefs.SetInt(k, i); else if (v is float f) EncryptedPlayerPrefs.SetFloat(k, f); else EncryptedPlayerPrefs.SetString(k, (string)v);
		Engine.Boot(scene);
		Engine.Frame();
	}

	public static void Do(params string[] commands) { foreach (var c in commands) Commands.Run(c); }

	public static string Scene { get { return Application.loadedLevelName; } }

	public static T Find<T>() where T : Object { return Object.FindObjectOfType<T>(); }
}
