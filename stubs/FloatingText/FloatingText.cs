// Stand-in for the floating-text asset: holds the text it was given; nothing is drawn.
using UnityEngine;

public class FloatingText : MonoBehaviour
{
	public string text;

	public void SetText(string value) { text = value; }
}
