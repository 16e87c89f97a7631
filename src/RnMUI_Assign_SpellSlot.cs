/*
 * One-shot initializer that, on Start, finds its spell slot, assigns the spell whose ID is
 * assignSpell, then removes itself.
 */
using UnityEngine;

public class RnMUI_Assign_SpellSlot : MonoBehaviour {

	public RnMUI_SpellSlot slot;
	public NewUI_SpellDatabase spellDatabase;
	public int assignSpell;

	// Use this for initialization
	void Start () {
		if(slot == null)
		{
			slot = GetComponent<RnMUI_SpellSlot>();
		}

		// Missing slot or database skips assignment, yet the component still destroys itself.
		if(slot == null || spellDatabase == null)
		{
			Destruct();
			return;
		}

		slot.Assign(spellDatabase.GetByID(assignSpell));
		Destruct();
	}

	void Destruct()
	{
		DestroyImmediate(this);
	}
}
