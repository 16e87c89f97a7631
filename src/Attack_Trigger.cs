/*
 * Turns trigger contacts into damage: when an object on the Player, Player_1 or Player_2 layer, or
 * tagged OurWolf or EnemyWolf, enters, its root object is passed to this root's Send_Damage
 * handler.
 */
using System;
using UnityEngine;

[Serializable]
public class Attack_Trigger : MonoBehaviour
{
	public virtual void Start()
	{
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (!GetComponent<Collider>().enabled)
		{
			return;
		}
		string text = LayerMask.LayerToName(other.gameObject.layer);
		if (text == "Player" || text == "Player_1" || text == "Player_2" || other.tag == "OurWolf" || other.tag == "EnemyWolf")
		{
			gameObject.transform.root.gameObject.SendMessage("Send_Damage", other.gameObject.transform.root.gameObject);
		}
	}
	
	public virtual void Main()
	{
	}
}
