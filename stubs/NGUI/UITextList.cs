// Stand-in for NGUI: a text list keeps its last lines.
using System.Collections.Generic;
using UnityEngine;

public class UITextList : MonoBehaviour
{
	public List<string> lines = new List<string>();

	public void Add(string text)
	{
		lines.Add(text);
		if (lines.Count > 100) lines.RemoveAt(0);
	}
}
