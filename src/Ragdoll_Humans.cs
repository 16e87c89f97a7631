/*
 * Removes a local human corpse after time_destroy_max seconds, counted from Start or from the last
 * Set_Time_Destroy call. At that point it moves to the uneatable layer, runs the dissolve shaders
 * and destroys the whole root object once any shader is nearly done; dontDestroy skips the
 * timeout.
 */
using UnityEngine;

[System.Serializable]
public class Ragdoll_Humans : MonoBehaviour {
	public float heal = 10;
	public float time_destroy_max = 30.0f;
	float time_destroy_start;
	public float distance_destroy = 30.0f;
	Transform player;

	public _ExtraShaders_Dissolve[] dissolve;
	bool destroy_flag = false;
	
	public bool dontDestroy = false;
	
	private ThirdPersonController player_controller;
	
    public virtual void  Start (){
		Set_ExtraShaders_Dissolve( false );
		time_destroy_start = Time.time;

		player =(Transform)GameObject.FindWithTag("Player").GetComponent( typeof(Transform) );
		player_controller = (ThirdPersonController)player.GetComponent( typeof(ThirdPersonController) );
	}
	
	
	public virtual void  Update (){
		if(destroy_flag){
			if(Get_ExtraShaders_Dissolve())
				Destroy( transform.root.gameObject );
		}
		else{
			if(dontDestroy)
				return;
			// && binds before ||: with no controller, the timeout alone decides; otherwise the
			// player must also be neither eating nor holding this corpse.
			if( Time.time >= time_destroy_start + time_destroy_max && (!player_controller || player_controller._characterState != CharacterState.Eating && player_controller.catch_animal != gameObject))
				Init_Start_Destroy();
		}
	}

	public virtual void  Init_Start_Destroy (){
		gameObject.layer = LayerMask.NameToLayer("Ragdoll_No_Eat");

		Set_ExtraShaders_Dissolve( true );

		destroy_flag = true;
	}

	public virtual void  Start_Destroy (){
		Init_Start_Destroy();
	
		// Start_Destroy also heals the Player-tagged object by heal.
		GameObject.FindWithTag("Player").SendMessage("Set_HP", heal, SendMessageOptions.DontRequireReceiver);
	}

	public virtual void  Set_ExtraShaders_Dissolve ( bool flag  ){
		for(int i=0; i<dissolve.Length; i++)
			dissolve[i].enabled = flag;
	}

	public virtual bool  Get_ExtraShaders_Dissolve (){
		if( dissolve.Length == 0 )
			return true;
		
		for(int i=0; i<dissolve.Length; i++)
			if( dissolve[i].m_fTime >= 0.9f )
				return true;
		return false;
	}

	public virtual void  Set_Time_Destroy (){
		time_destroy_start = Time.time;
	}
}
