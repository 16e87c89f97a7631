/*
 * Decides the mission's end when the wolf tagged OurWolf enters this trigger, from the distance
 * between the player and that wolf.
 */
using UnityEngine;

[System.Serializable]
public class Finish : MonoBehaviour
{
	Transform target_0;
	Transform target_1;
	
	public float distance	=	13.0f;
	private bool finish_flag	=	false;
	public float delay_time	=	10.0f;
	private float finish_time;
	public virtual  void  Start ()
	{
		// Both tagged objects must exist at Start, or the lookup throws on a null object.
		target_0	=	(GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(Transform)) as Transform);
		target_1	=	(GameObject.FindGameObjectWithTag("OurWolf").GetComponent(typeof(Transform)) as Transform);
	}
	public virtual  void  OnTriggerEnter ( Collider other  )  
	{
		// The else belongs to the distance check, so colliders not tagged OurWolf do nothing; a
		// near pair succeeds at once, a far pair waits in Update.
		if(other.transform.root.gameObject.tag == "OurWolf")
		
			if(distance <= Distance())
			{
				finish_flag	=	true;
				finish_time	=	Time.time;
			}
			else
				Camera.main.SendMessage("Mission_Accomplished", SendMessageOptions.DontRequireReceiver);
	}
	public virtual  void  Update ()
	{
		// While waiting, the pair closing within distance succeeds, and staying farther past
		// delay_time means game over: distance 13, entered at t 5, still 20 apart at t 15.1 ends
		// the game.
		if(!finish_flag)	return;
		if(distance > Distance())
		{
				Camera.main.SendMessage("Mission_Accomplished", SendMessageOptions.DontRequireReceiver);	finish_flag	=	false;}
		else if(Time.time > finish_time + delay_time && distance < Distance())
		{
			Camera.main.SendMessage("Set_GameOver", true, SendMessageOptions.DontRequireReceiver);	finish_flag	=	false;
		}
	}
	public virtual  float  Distance (){return (target_0.position - target_1.position).magnitude;}
	public virtual  void  Main (){}
}
