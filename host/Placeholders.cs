// Inspector fields left empty in a scene or prefab are filled with blank placeholders, as the editor's
// serialized scene would hold something there: a child object with the component the field asks for,
// blank assets for clips, textures and materials, a few of each for arrays. Fields of the game's own
// component types are left to the scene table.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Placeholders
{
	static HashSet<string> gameTypes;
	/// <summary>"Type.field" names the scene table wants left empty.</summary>
	public static readonly HashSet<string> Leave = new HashSet<string>();
	public const int ArrayLength = 3;

	static bool IsGameType(Type t)
	{
		if (gameTypes == null)
			using (var s = typeof(Engine).Assembly.GetManifestResourceStream("game_files.txt"))
				gameTypes = new HashSet<string>(new StreamReader(s).ReadToEnd().Split('\n').Select(l => l.Trim()));
		return gameTypes.Contains(t.Name);
	}

	public static void Fill(GameObject root)
	{
		foreach (var g in root.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject).ToList())
			foreach (var c in g.GetComponents<MonoBehaviour>())
				for (var t = c.GetType(); t != typeof(MonoBehaviour) && t != null && t.Assembly == typeof(Engine).Assembly; t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && !f.IsNotSerialized && !f.IsDefined(typeof(HideInInspector))
							&& !Leave.Contains(t.Name + "." + f.Name) && IsEmpty(f.GetValue(c)))
						{
							var v = Make(f.FieldType, f.Name, c.gameObject);
							if (v != null) f.SetValue(c, v);
						}
	}

	static bool IsEmpty(object v) { return v == null || v is UnityEngine.Object o && !o || v is Array a && a.Length == 0; }

	static object Make(Type type, string name, GameObject owner)
	{
		if (type.IsArray)
		{
			var e = type.GetElementType();
			if (!Fillable(e)) return null;
			var arr = Array.CreateInstance(e, ArrayLength);
			for (int i = 0; i < ArrayLength; i++) arr.SetValue(Make(e, name + "_" + i, owner), i);
			return arr;
		}
		if (!Fillable(type)) return null;
		if (type == typeof(GameObject)) return Child(owner, name);
		if (typeof(Component).IsAssignableFrom(type))
		{
			var child = Child(owner, name);
			if (type == typeof(Transform)) return child.transform;
			var concrete = type == typeof(Collider) ? typeof(BoxCollider) : type == typeof(Renderer) ? typeof(MeshRenderer) : type;
			return child.AddComponent(concrete);
		}
		var asset = (UnityEngine.Object)Activator.CreateInstance(type, true);
		asset.name = name;
		return asset;
	}

	static bool Fillable(Type t)
	{
		if (!typeof(UnityEngine.Object).IsAssignableFrom(t) || t.IsAbstract && t != typeof(Collider) && t != typeof(Renderer)) return false;
		if (typeof(MonoBehaviour).IsAssignableFrom(t) && IsGameType(t)) return false;
		return t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null || typeof(Component).IsAssignableFrom(t) || t == typeof(GameObject);
	}

	static GameObject Child(GameObject owner, string name)
	{
		var g = new GameObject(name);
		g.transform.SetParent(owner.transform, false);
		return g;
	}
}
