// Stand-in for NGUI (with this project's edits): widgets hold their state, nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
	public string text = "";
	public int maxLineCount;
	// The project's own addition to NGUI's label.
	public void SetText(string value) { text = value ?? ""; }
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UIButton : MonoBehaviour
{
	public string normalSprite;
}

public class UIPanel : MonoBehaviour
{
	public float width, height;
	public void SetRect(float x, float y, float w, float h) { width = w; height = h; }
}

public class TweenPosition : MonoBehaviour { }

public class TweenScale : MonoBehaviour { }
