// Stand-in for NGUI: toggle and popup list hold their state.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	public bool startsActive;
	bool mStarted, mValue;

	public bool value
	{
		get { return mStarted ? mValue : startsActive; }
		set { if (!mStarted) startsActive = value; mValue = value; }
	}

	void Start()
	{
		if (mStarted) return;
		mStarted = true;
		mValue = startsActive;
	}
}

public class UIPopupList : MonoBehaviour
{
	public List<string> items = new List<string>();
	public string value;

	// Nothing chosen yet: the first item shows as chosen.
	void Start() { if (string.IsNullOrEmpty(value) && items.Count > 0) value = items[0]; }
}
