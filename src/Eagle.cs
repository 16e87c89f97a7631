/*
 * A hunt target that dies on any damage, reports its type to Info, notifies the player, leaves a
 * ragdoll and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class Eagle : MonoBehaviour
{
	public int type;
	private bool death_flag	=	false;
	public GameObject ragdoll;
	private GameObject player;
	public virtual  void  Start (){player=GameObject.FindWithTag("Player");}
	public virtual  void  Damage ( int _damage  )  
	{
		Debug.Log("Damage: " + _damage);
		
		Death();
	}
	public virtual  void  Death ()
	{
		// Stops a second hit in the same frame from reporting the kill twice, since Destroy takes
		// effect at frame end.
		if(death_flag)	return;
		death_flag	=	true;
		if(GameObject.Find("Info"))
			GameObject.Find("Info").SendMessage("Hunt", type, SendMessageOptions.DontRequireReceiver);
		if(player)player.SendMessage ("_TriggerExit",SendMessageOptions.DontRequireReceiver);
		GameObject.Instantiate(ragdoll, gameObject.transform.position, gameObject.transform.rotation);
		GameObject.Destroy(gameObject);
	}
	public virtual  void  Main (){}
}
