// Stand-in for NGUI's helpers, with the project's AddChild_NoCreateObject (reparents an existing object).
using System.Text.RegularExpressions;
using UnityEngine;

public static class NGUITools
{
	public static GameObject AddChild_NoCreateObject(GameObject parent, GameObject go)
	{
		if (go != null && parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}
}

public static class NGUIText
{
	static readonly Regex symbols = new Regex(@"\[(?:[0-9A-Fa-f]{6}|[0-9A-Fa-f]{8}|-|/?(?:b|i|u|s|c|sub|sup|url(?:=[^\]]*)?))\]");

	// Removes NGUI markup (colour, style and link tags) so typed text cannot change how a line looks.
	public static string StripSymbols(string text)
	{
		return text == null ? null : symbols.Replace(text, "");
	}
}
