/*
 * While the left mouse button is held, turns the first object tagged search_target about its up
 * axis by the horizontal distance moved since the previous frame.
 */
using UnityEngine;

public class Drag_GameObject : MonoBehaviour {

	public string search_target = "Player";

	private GameObject drag_object;
	private Vector3 lastMousePosition;

	void Start() {

	}

	void Update() {
		if (Input.GetMouseButton(0)) {
			Search_Player();
			
			if (drag_object == null) {
				return;
			}
			
			// The press frame only stores the start point, so the first drag frame doesn't jump;
			// dragging left turns the object positively.
			if (Input.GetMouseButtonDown (0)) {
				lastMousePosition = Input.mousePosition;
			}	else {
				if (drag_object) {
					drag_object.transform.Rotate (Vector3.up * (lastMousePosition.x - Input.mousePosition.x));
				}
				
				lastMousePosition = Input.mousePosition;
			}
		}
	}

	void Search_Player() {
		if (drag_object != null) {
			return;
		}
		drag_object = GameObject.FindWithTag(search_target);
	}
}
