// Stand-in for NGUI HUD Text (with this project's edits): entries hold their text until their time is up, nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class HUDText : MonoBehaviour
{
	class Entry { public string text; public Color color; public float until; }
	readonly List<Entry> mList = new List<Entry>();

	public void Add(object obj, Color c, float stayDuration)
	{
		mList.Add(new Entry { text = obj == null ? "" : obj.ToString(), color = c, until = Time.time + stayDuration });
	}

	// The project's accessors for the text of the first entry (a player's name tag).
	public string Get_mList_Label()
	{
		return mList.Count > 0 ? mList[0].text : "";
	}

	public void Set_mList_Label(string text)
	{
		if (mList.Count > 0) mList[0].text = text;
		else Add(text, Color.white, 86400f);
	}

	void Update()
	{
		mList.RemoveAll(e => e.until <= Time.time);
	}
}

public class HUDRoot : MonoBehaviour
{
	public static GameObject go;

	void Awake() { go = gameObject; }
}

public class UIFollowTarget : MonoBehaviour
{
	public Transform target;
	// The project's switch: false hides the followed tag while its object stays active.
	public bool set_isVisible = true;
}
