/*
 * Asset of item records; Get indexes the array directly, while GetByID scans it and returns the
 * first match or null.
 */
using UnityEngine;

public class NewUI_ItemDatabase : ScriptableObject {

	public UIItemInfo[] items;

	public UIItemInfo Get(int index)
	{
		return items[index];
	}

	public UIItemInfo GetByID(int ID)
	{
		for(int i = 0; i < items.Length; i++)
		{
			if(items[i].ID == ID)
			{
				return items[i];
			}
		}
		
		return null;
	}
}
