/*
 * On startup, screens up to 960x640 drop to 480x320 fullscreen before the main scene loads.
 */
using UnityEngine;

[System.Serializable]
public class Resolution : MonoBehaviour
{
	public Resolution () {}
	public virtual void Awake ()
	{
		if ((Screen.width <= 960) && (Screen.height <= 640)) {
			Screen.SetResolution (480, 320, true);
		}
		Application.LoadLevel ("Life Of Leopard Main");
	}
}
