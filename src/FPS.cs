/*
 * Start disables this readout when no GUIText is attached, otherwise resets the countdown and
 * clears the text.
 */
using UnityEngine;

[System.Serializable]
public class FPS : MonoBehaviour
{
	public	float	updateInterval;
	private	float	accum;
	private	int		frames;
	private	float	timeleft;
	/// <summary>
	/// The refresh interval defaults to half a second.
	/// </summary>
	public FPS (){updateInterval=0.5f;}
	public virtual  void  Start ()
	{
		if(!guiText)
		{
			print ("FramesPerSecond needs a GUIText component!");
			enabled	=	false;
		}
		else
		{
			timeleft		=	updateInterval;
			guiText.text	=	"";
		}
	}
	public virtual  void  Update ()
	{
	}
	public virtual  void  Main (){}
}
