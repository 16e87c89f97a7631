/*
 * On submit, reads the search field, lowercases it and rewrites it through Replace_String when
 * String_Replace finds a match; the components are looked up once in Start.
 */
using System;
using UnityEngine;

public class Input_Seach_ID : MonoBehaviour {

	UIInput mInput;
	UILabel input_label;

	String_Replace _String_Replace;
	// Use this for initialization
	void Start () {
		mInput = GetComponent<UIInput>();
		input_label = GetComponentInChildren<UILabel>();

		_String_Replace = GetComponent<String_Replace>();
	}
	
	public void OnSubmit () {
		Debug.Log("mInput.value: "+mInput.value);

		string text = mInput.value;
		string text2 = text.ToLower();
		if(_String_Replace.Search_String(text2) == true) {
			text = _String_Replace.Replace_String(text2);
		}
	}
}
