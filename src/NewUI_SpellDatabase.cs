/*
 * Asset of spell records; Get indexes the array directly, while GetByID scans it and returns the
 * first match or null.
 */
using UnityEngine;

public class NewUI_SpellDatabase : ScriptableObject {
	
	public UISpellInfo[] spells;
	
	public UISpellInfo Get(int index)
	{
		return spells[index];
	}
	
	public UISpellInfo GetByID(int ID)
	{
		for(int i = 0; i < spells.Length; i++)
		{
			if(spells[i].ID == ID)
			{
				return spells[i];
			}
		}
		
		return null;
	}
}
