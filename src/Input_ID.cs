/*
 * Clears the stored user ID when the component starts and, on submit, saves the typed ID for the
 * player slot chosen by CREATE_PLAYER_SAVE_POSITION. Submitted text is lowercased and passed
 * through String_Replace only when Search_String finds a match; otherwise the text is kept as
 * typed.
 */
using System;
using UnityEngine;

public class Input_ID : MonoBehaviour {

	UIInput mInput;
	UILabel input_label;
	String_Replace _String_Replace;

	// Use this for initialization
	void Start () {
		EncryptedPlayerPrefs.keys = new string[] { "KEY_PLACEHOLDER_1",  "KEY_PLACEHOLDER_2",  "KEY_PLACEHOLDER_3",  "KEY_PLACEHOLDER_4",  "KEY_PLACEHOLDER_5", "KEY_PLACEHOLDER_6",  "KEY_PLACEHOLDER_7",  "KEY_PLACEHOLDER_8",  "KEY_PLACEHOLDER_9",  "KEY_PLACEHOLDER_10", "KEY_PLACEHOLDER_11",  "KEY_PLACEHOLDER_12",  "KEY_PLACEHOLDER_13",  "KEY_PLACEHOLDER_14",  "KEY_PLACEHOLDER_15",  "KEY_PLACEHOLDER_16",  "KEY_PLACEHOLDER_17",  "KEY_PLACEHOLDER_18",  "KEY_PLACEHOLDER_19",  "KEY_PLACEHOLDER_20",  "KEY_PLACEHOLDER_21"};
		EncryptedPlayerPrefs.SetString("USER_ID", string.Empty);

		mInput = GetComponent<UIInput>();
		input_label = GetComponentInChildren<UILabel>();
		
		// GetInt returns 0 when the key has never been set, so slot 0 is cleared in that case.
		int create_player_save_position = PlayerPrefs.GetInt("CREATE_PLAYER_SAVE_POSITION");
		PlayerPrefs.SetString("USER_ID_"+create_player_save_position, string.Empty);
		EncryptedPlayerPrefs.SetString("USER_ID_"+create_player_save_position, string.Empty);

		_String_Replace = GetComponent<String_Replace>();
	}
	
	public void OnSubmit () {
		Debug.Log("mInput.value: "+mInput.value);

		string text = mInput.value;
		// When no replacement applies, text keeps its original casing; only a replaced result
		// comes from the lowercased copy.
		string text2 = text.ToLower();
		if(_String_Replace.Search_String(text2) == true) {
			text = _String_Replace.Replace_String(text2);
		}

		Debug.Log("text: "+text);

		// Empty results are not saved, so the slot entries cleared in Start stay empty.
		if(!string.IsNullOrEmpty(text)) {
			
			int create_player_save_position = PlayerPrefs.GetInt("CREATE_PLAYER_SAVE_POSITION");
			EncryptedPlayerPrefs.SetString("USER_ID_"+create_player_save_position, text);
			PlayerPrefs.SetString("_USER_ID_"+create_player_save_position, text);
			
		}
	}
}
