/*
 * Serializable spell record with identity, display, range, timing and cost fields, plus Flags
 * tagged with BitMaskAttribute.
 */
using UnityEngine;
using System;

[Serializable]
public class UISpellInfo {
	public int ID;
	public string Name;
	public Texture Icon;
	public string Description;

	public float Range;
	public float Cooldown;
	public float CastTime;
	public float PowerCost;
	[BitMaskAttribute (typeof(UISpellInfo_Flags))]
	public UISpellInfo_Flags Flags;
}
