/*
 * Reports the mission as done the first time a ragdoll-tagged body on the Ragdoll_No_Eat layer
 * enters this trigger; enter_flag blocks repeats.
 */
using UnityEngine;

[System.Serializable]
public class Tigress_SittingIdle : MonoBehaviour
{

	private bool enter_flag;
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if(enter_flag)
			return;
			
		if(other.transform.root.gameObject.tag=="Ragdoll" && other.transform.root.gameObject.layer==LayerMask.NameToLayer("Ragdoll_No_Eat"))
		{
			enter_flag = true;
			
			Camera.main.SendMessage("Mission_Accomplished", SendMessageOptions.DontRequireReceiver);
		}
	}
}
