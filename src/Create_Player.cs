/*
 * Spawns the player prefab for the saved mission at that mission's start point, after giving the
 * main camera's orbit script a per-mission starting angle, then destroys its own object so this
 * runs once per scene load.
 */
using UnityEngine;

public class Create_Player : MonoBehaviour {

	public int create_number;
	public GameObject[] player;
	public Transform[] create_position;
	public MobileSimpleRpgCamera mobile_camera_script;
	public SimpleRpgCamera camera_script;

	private int mission;

	// Use this for initialization
	void Awake () {
		mission = PlayerPrefs.GetInt("PLAY_MISSION");
		// Chooses the prefab index: missions 33 and up use prefab 2, mission 24 uses prefab 1 and
		// every other mission uses prefab 0, so mission 34 gives 2.
		if (mission >= 33) {
			create_number = 2;
		} else if (mission == 24) {
			create_number = 1;
		} else {
			create_number = 0;
		}

		// The desktop camera script is used only in the macOS editor; every other platform gets
		// the mobile one.
		if (Application.platform == RuntimePlatform.OSXEditor) {
			camera_script = Camera.main.GetComponent<SimpleRpgCamera>();
			camera_script.originRotation = Camera_originRotation();
		} else {
			mobile_camera_script = Camera.main.GetComponent<MobileSimpleRpgCamera>();
			mobile_camera_script.originRotation = Camera_originRotation();
		}

		Transform start_position = create_position[mission];
		
		// A mission with no start point assigned falls back to the first one.
		if (start_position == null) {
			start_position = create_position[0];
		}
		
		GameObject work_pc = Instantiate(player[create_number], start_position.position, start_position.rotation)as GameObject;

		Destroy(this.gameObject);
	}

	/// <summary>
	/// Listed missions get their own first component and every other mission gets 0; the second
	/// component stays 20 except for mission 34, which gets 18.
	/// </summary>
	Vector2 Camera_originRotation() {
		Debug.Log("Camera_originRotation======");
		Vector2 rotation;
		if (mission == 1) {
			rotation = new Vector2(-40f, 20f);
		} else if (mission == 13) {
			rotation = new Vector2(-27f, 20f);
		} else if (mission == 14) {
			rotation = new Vector2(-75f, 20f);
		} else if (mission == 16 || mission == 19) {
			rotation = new Vector2(-180f, 20f);
		} else if (mission == 17) {
			rotation = new Vector2(65f, 20f);
		} else if (mission == 25) {
			rotation = new Vector2(70f, 20f);
		} else if (mission == 33) {
			rotation = new Vector2(30f, 20f);
		} else if (mission == 34) {
			rotation = new Vector2(11f, 18f);
		} else if (mission == 37) {
			rotation = new Vector2(13f, 20f);
		} else if (mission == 38) {
			rotation = new Vector2(165f, 20f);
		} else {
			rotation = new Vector2(0f, 20f);
		}

		return rotation;
	}
}
