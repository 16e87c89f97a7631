/*
 * Each frame, widens the panel past the width it had at start, by an amount tied to screen width.
 */
using UnityEngine;

public class NGUI_Resoultion_ScrollView : MonoBehaviour {

	UIPanel _UIPanel;

	public Camera _Camera;

	float width;
	
	void Start () {
		_UIPanel = GetComponent <UIPanel> ();

		Debug.Log ("_Camera.orthographicSize: " + _Camera.orthographicSize);

		Debug.Log ("_Camera.orthographicSize: " + _Camera.orthographicSize);
		
		width = _UIPanel.width;
	}

	void Update () {
		// Screen.width / 480 is integer division: a 1024-wide screen gives 2, adding 10% of width,
		// and anything under 480 adds nothing.
		_UIPanel.SetRect (0, 0, width + (Screen.width / 480) * 1 * 0.05f * width, _UIPanel.height);
	}
}
