/*
 * Draws a full-screen texture on every GUI pass, with an alpha that starts opaque and moves by
 * fadeSpeed per second.
 */
using UnityEngine;

[System.Serializable]
public class FadeInOut : MonoBehaviour
{
	public Texture2D fadeOutTexture;
	public float fadeSpeed	=	0.3f;
	public int drawDepth	=	100;
	private float alpha	=	1.0f;
	private int fadeDir	=	-1;
	/// <summary>
	/// fadeDir -1 lowers alpha and +1 raises it; at 0.3 per second a full fade takes about 3.3
	/// seconds.
	/// </summary>
	public virtual  void  OnGUI (){alpha	=	(alpha + (fadeDir * fadeSpeed * Time.deltaTime));
		alpha	=	Mathf.Clamp01(alpha);
		Color guiColor	= GUI.color;
		float newAlpha	= alpha;
		guiColor.a=newAlpha;
		GUI.color	=	guiColor;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height),fadeOutTexture);}
	public virtual  void  fadeIn (){fadeDir	=	-1;}
	public virtual  void  fadeOut (){fadeDir	=	1;}
	public virtual  void  Start (){alpha	=	1;fadeIn();}
	public virtual  void  Main (){}
}
