// Stand-in for NGUI: a text input holds its value; the focused one is UIInput.selection, and Submit sends OnSubmit to its object.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public static UIInput selection;
	public UILabel label;
	string mValue = "";
	// Typing shows in the input's label, as NGUI's input does.
	public string value { get { return mValue; } set { mValue = value ?? ""; if (label != null) label.text = mValue; } }

	public bool isSelected
	{
		get { return selection == this; }
		set { if (value) selection = this; else if (selection == this) selection = null; }
	}

	void Awake()
	{
		if (label == null) label = GetComponentInChildren<UILabel>();
		if (label == null) label = gameObject.AddComponent<UILabel>();
	}

	// What pressing Enter does: the typed text stays in value and the object's OnSubmit receivers run.
	public void Submit()
	{
		gameObject.SendMessage("OnSubmit", SendMessageOptions.DontRequireReceiver);
	}
}
