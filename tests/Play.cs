// Test helper: starts a scene from the host's scene table on a fresh engine and types host commands.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	public static void Start(string scene, params (string key, object value)[] prefs)
	{
		Engine.Reset();
		SceneTable.RegisterAll();
		foreach (var (k, v) in prefs)
			if (v is int i) PlayerPrefs.SetInt(k, i); else if (v is float f) PlayerPrefs.SetFloat(k, f); else PlayerPrefs.SetString(k, (string)v);
		Engine.Boot(scene);
		Engine.Frame();
	}

	public static void Do(params string[] commands) { foreach (var c in commands) Commands.Run(c); }

	public static string Scene { get { return Application.loadedLevelName; } }

	public static T Find<T>() where T : Object { return Object.FindObjectOfType<T>(); }
}
