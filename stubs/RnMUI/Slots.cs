// Stand-in for the RnM UI kit's slots and info enums: a slot holds the game's UIItemInfo or UISpellInfo it was assigned.
using System;
using UnityEngine;

public enum UIEquipmentType { None, Head, Chest, Hands, Legs, Feet, Weapon, Shield, Ring }

[Flags]
public enum UISpellInfo_Flags { None = 0, Passive = 1, InstantCast = 2, PowerCostInPct = 4 }

public class RnMUI_ItemSlot : MonoBehaviour
{
	public UIItemInfo itemInfo;
	public bool Assign(UIItemInfo info) { itemInfo = info; Debug.Log(name + ": " + (info != null ? info.Name : "empty")); return info != null; }
}

public class RnMUI_EquipSlot : MonoBehaviour
{
	public UIItemInfo itemInfo;
	public bool Assign(UIItemInfo info) { itemInfo = info; Debug.Log(name + ": " + (info != null ? info.Name : "empty")); return info != null; }
}

public class RnMUI_SpellSlot : MonoBehaviour
{
	public UISpellInfo spellInfo;
	public bool Assign(UISpellInfo info) { spellInfo = info; Debug.Log(name + ": " + (info != null ? info.Name : "empty")); return info != null; }
}
