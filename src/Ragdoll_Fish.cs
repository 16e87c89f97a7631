/*
 * Stops collisions between this object's layer and the Ragdoll layer, and spawns the particle
 * prefab at height 0.8 on entering a trigger named WaterBlue.
 */
using UnityEngine;

[System.Serializable]
public class Ragdoll_Fish : MonoBehaviour {
	public GameObject particle;

    public virtual void  Start (){
		Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Ragdoll")); 
	}
	
	public virtual void  Update (){
		
	}

	public virtual void  OnTriggerEnter ( Collider other  ){
		if( other.gameObject.name == "WaterBlue" ){
			Vector3 v  = transform.position;
			v.y = 0.8f;
			Instantiate(particle, v, Quaternion.identity);
		}
	}
}
