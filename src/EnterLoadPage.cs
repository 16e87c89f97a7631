/*
 * Loads the next scene asynchronously while driving two NGUI sliders: one repeats from 0 to 1 each
 * second as an activity bar, and the other, with a percent label, shows real progress. In network
 * mode loading starts at once; otherwise it starts on End_Webview or after three seconds of Update
 * time, whichever comes first, and end_webview_flag keeps it from starting twice.
 */
using UnityEngine;
using System.Collections;

public class EnterLoadPage : MonoBehaviour {

	public UISlider Script;
	public UISlider ScriptPercent;
	public UILabel textScript;

	private AsyncOperation async;
	private bool IsLoadGame = false;
	public string move_Scene;

	private float wTime = 0;
	private bool end_webview_flag = false;	// true: 안드로이드 웹뷰코드 이상시 대책

	public IEnumerator StartLoad(string strSceneName)
	{
		if(!IsLoadGame)
		{
			IsLoadGame = true;

			// Activation is held back so the bar can be shown reaching 100% before the new scene
			// replaces this one.
			AsyncOperation async = Application.LoadLevelAsync(strSceneName);
			async.allowSceneActivation = false;	// true: 씬이 뜨자마자 넘어가게 됨, false: 씬이 뜨고 90%에서 멈춰있음
			while(!async.isDone) // async.progress: 퍼센트를 리턴
			{	
				float p = async.progress * 100;
				int pRounded = Mathf.RoundToInt(p);
				textScript.text = pRounded.ToString() + "%";

				ScriptPercent.sliderValue = async.progress;

				// While activation is held back, progress stops at 0.9 and isDone stays false, so
				// the loop leaves here instead of waiting.
				if ( ScriptPercent.sliderValue >= 0.9f ) {	// Font 로딩 시간 때문에
					break;
				}

				yield return true;
			}
			ScriptPercent.sliderValue = 1;
			textScript.text = "100%";

			async.allowSceneActivation = true;

		}

	}

	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt("NETWORK") == 1) {
			end_webview_flag = true;
			move_Scene = "Life Of Black Tiger Scene Network Test";
			StartCoroutine("StartLoad", move_Scene);
		}
	}

	void Start_Load() {
		// Maps the mission to a scene: mission 34 loads Forest 0, and any number not listed, such
		// as 15, loads Water. GAME_TYPE 0 reads MISSION and other types read PLAY_MISSION.
		if (PlayerPrefs.GetInt("NETWORK") == 0) {
			int mission = 0;
			if (PlayerPrefs.GetInt("GAME_TYPE") == 0) {
				mission = PlayerPrefs.GetInt("MISSION");
			} else {
				mission = PlayerPrefs.GetInt("PLAY_MISSION");
			}
			Debug.Log("===================PLAY_MISSION: " + mission);
			if (mission == 0) {
				move_Scene = "Life Of Black Tiger Scene Ice Valley";
			} else if (mission == 1 || mission == 33) {
				move_Scene = "Life Of Black Tiger Scene Snow";
			} else if (mission == 2 || mission == 3 || mission == 5 || mission == 7
					|| mission == 8 || mission == 12 || mission == 18 || mission == 23 || mission == 31 || mission == 34 || mission == 36) {
				move_Scene = "Life Of Black Tiger Scene Forest 0";
			} else if (mission == 9 || mission == 10 || mission == 11 || mission == 13
					|| mission == 16 || mission == 17 || mission == 19 || mission == 20 || mission == 22 || mission == 37) {
				move_Scene = "Life Of Black Tiger Scene Forest 3";
			} else if (mission == 4 || mission == 6 || mission == 14 || mission == 21 || mission == 24 || mission == 29) {
				move_Scene = "Life Of Black Tiger Scene Field";
			} else if (mission == 26 || mission == 27 || mission == 28 || mission == 30
					|| mission == 32 || mission == 35 || mission == 38) {
				move_Scene = "Life Of Black Tiger Scene Forest Drought";
			} else {
				move_Scene = "Life Of Black Tiger Scene Water";
			}
			StartCoroutine("StartLoad", move_Scene);
		}
	}

	void End_Webview(bool flag) {
		Debug.Log("====================End_Webview: " + flag);
		// Later calls, including the timer's, are ignored once loading has been triggered.
		if (end_webview_flag)	return;
		end_webview_flag = true;
		Start_Load();
	}

	void Check_Webview_Time() {
		// wTime counts from scene start, so this fires after three seconds; after that,
		// End_Webview returns early each time.
		if (wTime >= 3f) {
			wTime = 0;
			End_Webview(false);
		}
	}

	float fTime = 0;
	void Update () {
		fTime += Time.deltaTime;
		wTime += Time.deltaTime;

		if (fTime >= 1f) {
			fTime = 0;
		}

		Script.sliderValue = fTime;

		Check_Webview_Time();
	}
}
