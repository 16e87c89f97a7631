/*
 * Serializable item record with identity, display, equipment and stat fields; ID is the key the
 * item database searches by.
 */
using UnityEngine;
using System;

[Serializable]
public class UIItemInfo {
	public int ID;
	public string Name;
	public Texture Icon;
	public string Description;

	public UIEquipmentType EquipType;
	public int ItemType;

	public string Type;
	public string Subtype;
	public int Damage;
	public float AttackSpeed;
	public int Block;
	public int Armor;
	public int Stamina;
	public int Strength;
}
