/*
 * One-shot initializer that, on Start, finds its item slot, assigns the item whose ID is
 * assignItem, then removes itself.
 */
using UnityEngine;

public class RnMUI_Assign_ItemSlot : MonoBehaviour {

	public RnMUI_ItemSlot slot;
	public NewUI_ItemDatabase itemDatabase;
	public int assignItem;

	// Use this for initialization
	void Start () {
		if(slot == null)
		{
			slot = GetComponent<RnMUI_ItemSlot>();
		}

		// Missing slot or database skips assignment, yet the component still destroys itself.
		if(slot == null || itemDatabase == null)
		{
			Destruct();
			return;
		}

		slot.Assign(itemDatabase.GetByID(assignItem));
		Destruct();
	}

	void Destruct()
	{
		DestroyImmediate(this);
	}
}
