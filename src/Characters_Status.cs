/*
 * Holds a character's health; Damage spawns the blood effect at the character, subtracts the hit
 * and reports game over once hp reaches zero.
 */
using UnityEngine;

[System.Serializable]
public class Characters_Status : MonoBehaviour
{
	public float hp	=	100.0f;
	public float hpmax	=	100.0f;
	public GameObject BloodEffect;
	public virtual  void  Start (){}
	public virtual  void  Damage ( float damage  )  
	{
		GameObject.Instantiate(BloodEffect, gameObject.transform.position, gameObject.transform.rotation);
		
		hp -= damage;
		// Clamping keeps hp from going negative, so 10 hp taking 25 damage ends at 0.
		if(!(hp > 0))	hp		=	0;
		
		//	hp가 0 이하일 때 게임 오버
		if(!(hp > 0))
		{

			Camera.main.SendMessage("Set_GameOver", true, SendMessageOptions.DontRequireReceiver);
		}
	}
	public virtual  void  Main (){}
}
