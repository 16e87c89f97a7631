/*
 * Picks a scene from the MISSION preference, loads it asynchronously, and mirrors load progress on
 * a slider and a percentage label each frame.
 */
using UnityEngine;
using System.Collections;

public class Loading_Bar : MonoBehaviour {

	public UISlider _loadingBar;
	public UILabel label;

	public string move_Scene;

	float start_value;

	// Use this for initialization
	void Start () {
		_loadingBar.sliderValue = 0f;

		move_Scene = PlayerPrefs.GetString("MOVE_SCENE");
		int status = PlayerPrefs.GetInt("MISSION");
		// Status values outside 0 to 6 keep the scene name read from MOVE_SCENE.
		if(status == 0) {
			move_Scene = "Life Of Black Tiger Scene Ice Valley";
		} else if (status == 1) {
			move_Scene = "Life Of Black Tiger Scene Snow";
		} else if (status == 2 || status == 3 || status == 5) {
			move_Scene = "Life Of Black Tiger Scene Forest 0";
		} else if (status == 4 || status == 6) {
			move_Scene = "Life Of Black Tiger Scene Field";
		}

		StartCoroutine (NextScene());

	}

	void Start_NextScene(string _move_Scene) {
	}

	IEnumerator NextScene() {
		AsyncOperation sc = Application.LoadLevelAsync(move_Scene);
		while (!sc.isDone) {
			float p = sc.progress * 100f;
			// Rounds to a whole percent, then back to a fraction: progress 0.456 gives 45.6,
			// rounded to 46, so the slider shows 0.46 and the label 46%.
			float pRounded = Mathf.RoundToInt(p) * 0.01f;

			Debug.Log(pRounded);
			_loadingBar.sliderValue = pRounded;
			label.text = Mathf.RoundToInt(p)+"%";
			yield return true;
		}

		_loadingBar.sliderValue = 1f;
	}

}
