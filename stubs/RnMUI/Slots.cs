// Stand-in for the RnM UI kit's slots and info enums: a slot holds what was assigned (the game's UIItemInfo or
// UISpellInfo, taken as object so the slots build while those files are still outside the build).
using System;
using UnityEngine;

public enum UIEquipmentType { None, Head, Chest, Hands, Legs, Feet, Weapon, Shield, Ring }

[Flags]
public enum UISpellInfo_Flags { None = 0, Passive = 1, InstantCast = 2, PowerCostInPct = 4 }

public class RnMUI_ItemSlot : MonoBehaviour
{
	public object itemInfo;
	public bool Assign(object info) { itemInfo = info; return info != null; }
}

public class RnMUI_EquipSlot : MonoBehaviour
{
	public object itemInfo;
	public bool Assign(object info) { itemInfo = info; return info != null; }
}

public class RnMUI_SpellSlot : MonoBehaviour
{
	public object spellInfo;
	public bool Assign(object info) { spellInfo = info; return info != null; }
}
