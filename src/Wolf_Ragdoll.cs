/*
 * Removes the ragdoll object after two waits that add up to 11 seconds.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class Wolf_Ragdoll : MonoBehaviour
{
	public virtual IEnumerator Start ()
	{
    	yield return new WaitForSeconds(1);
    	
    	yield return new WaitForSeconds(10);
        		
		Destroy(gameObject);
	}
}
