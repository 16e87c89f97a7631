/*
 * Receives "Move_Scene" (sent to Camera.main or to the sender's own object): records the current scene as
 * MOVE_SCENE_PREV and the target as MOVE_SCENE, then loads the target scene.
 */
using UnityEngine;

public class Scene_Move : MonoBehaviour {

	public void Move_Scene (string scene_name) {

		PlayerPrefs.SetString ("MOVE_SCENE_PREV", Application.loadedLevelName);
		PlayerPrefs.SetString ("MOVE_SCENE", scene_name);
		Application.LoadLevel (scene_name);
	}
}
