// The scene table: for each scene name the game loads, the objects and the game's components on them,
// as the editor's scene files would hold them; and the prefab table for Resources.Load and network
// instantiation. Each group of scenes lives in its own file (SceneTable.Group_*.cs) with a static
// method named Group_*; RegisterAll runs them all.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class SceneTable
{
	public static void RegisterAll()
	{
		Engine.Prepare = Placeholders.Fill;
		foreach (var m in typeof(SceneTable).GetMethods(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Where(m => m.Name.StartsWith("Group_")).OrderBy(m => m.Name))
			m.Invoke(null, null);
	}

	/// <summary>A new scene object with the given components (added in order).</summary>
	public static GameObject Obj(string name, params Type[] components)
	{
		var g = new GameObject(name);
		foreach (var t in components) g.AddComponent(t);
		return g;
	}

	/// <summary>The scene's camera: "Main Camera", tagged MainCamera, with a Camera and the Move_Scene receiver (Scene_Move).</summary>
	public static GameObject MainCamera(params Type[] scripts)
	{
		var g = Obj("Main Camera", typeof(Camera), typeof(Scene_Move));
		g.tag = "MainCamera";
		foreach (var t in scripts) g.AddComponent(t);
		return g;
	}

	/// <summary>A child object under a parent.</summary>
	public static GameObject Child(GameObject parent, string name, params Type[] components)
	{
		var g = Obj(name, components);
		g.transform.SetParent(parent.transform, false);
		return g;
	}

	public static T Get<T>(this GameObject g) where T : Component { return g.GetComponent<T>(); }
}
