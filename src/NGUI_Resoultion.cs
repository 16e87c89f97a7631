/*
 * Sets the child camera's orthographic size from the screen resolution once, at start.
 */
using UnityEngine;

public class NGUI_Resoultion : MonoBehaviour {
	
	void Start () {
		Camera getCamera = this.gameObject.GetComponentInChildren<Camera> ();

		float vx = 480.0f / Screen.width;
		float vy = 320.0f / Screen.height;
		
		// The larger ratio wins: 1920x1080 gives 0.25 and 0.296, so the size is 0.296.
		float size = vx > vy ? vx : vy;
		
		getCamera.orthographicSize = size;
	}
}
