/*
 * Shows an ending text chosen by the saved language and keeps the next button hidden for three
 * seconds; pressing it asks a Move_Scene handler to load the main scene.
 */
using UnityEngine;
using System.Collections;

public class End : MonoBehaviour {

	public GameObject button_next;
	public UILabel label;

	void Start () {
		Set_Label();
		StartCoroutine(Enabled_Button_Next());
	}

	void Set_Label() {
		string language = PlayerPrefs.GetString("LANGUAGE");
		// Only a saved Korean setting gets Korean text, and any other or missing value falls back
		// to English; the bracketed hex codes are NGUI colour tags.
		if (language == SystemLanguage.Korean.ToString()) {
			label.text = "[FF0000]떠돌이 늑대[-]\n\n" +
				"모든 이야기는 [FFAA00]위대한 늑대무리의 우두머리[-]를\n" +
					"만나면서부터 시작되었지만\n" +
					"[00A000]나의 이야기[-]의 끝은 아직 끝나지 않았다.\n\n계속...\n\n\n";
		} else {
			label.text = "[FF0000]wandering wolf[-]\n\n" +
				"All the stories began after meeting [FFAA00]the great head \n" +
					"of the wolf pack[-] \n" +
					"but [00A000]my story[-] has not ended yet. \n" +
					"Continue…\n\n\n\n";
		}
	}

	void Button_Next() {
		this.SendMessage("Move_Scene", "Main", SendMessageOptions.DontRequireReceiver);
	}

	IEnumerator Enabled_Button_Next() {
		button_next.SetActive(false);
		yield return new WaitForSeconds(3f);
		button_next.SetActive(true);
	}
}
