/*
 * Keeps a networked Barghest in step between Photon clients: the master client runs the real
 * behaviour and streams its state, and every other client mirrors it. Start and Update pick server
 * or client mode from PhotonNetwork.isMasterClient, and they switch modes again if the master role
 * moves. OnPhotonSerializeView writes ten values on the master and reads them back in the same
 * order elsewhere. It drives the attached Attack_Animals_Barghest, and on remote copies it also
 * drives the Effect_Sound, so that each state's sound plays once.
 */
using UnityEngine;

public class Attack_Animals_Barghest_Remote : MonoBehaviour
{
	
	public PhotonView _PhotonView;
	/// <summary>
	/// Stays false until the first packet arrives; until then remote copies neither interpolate nor
	/// show blood.
	/// </summary>
	private bool first_flag=false;
	
	private Vector3 correctPlayerPos = Vector3.zero;
	private Quaternion correctPlayerRot = Quaternion.identity;
	
	public Attack_Animals_Barghest attack_Animals;
	
	private bool isMaster;
	//========================================
	private float health;
	public Effect_Sound effect_Sound;
	private bool effect_Sound_Flag=false;
	private bool effect_Sound_Flag_Temp=false;
	
	private Monster_States_Barghest monster_States;
	
	private GameObject cameraShake;
	private bool Start_Shake_flag;
	
	public void  Start ()
	{
		
		if (PhotonNetwork.isMasterClient)
			Set_Server();
		else
			Set_Client();
		
		effect_Sound=(Effect_Sound)gameObject.GetComponent(typeof(Effect_Sound));
		cameraShake=GameObject.FindWithTag("CameraShake");
	}//Start 끝~
	// 함수
	//=====================
	public void  Set_Server ()
	{
		
		// The master owns the simulation: its local logic runs, its body is solid and falls, and
		// it keeps animating off screen so that the streamed clip and speed stay current.
		isMaster=true;
		attack_Animals.isControll=true;
		this.rigidbody.useGravity=true;
		attack_Animals.body_collider.isTrigger=false;
		this.animation.cullingType=AnimationCullingType.AlwaysAnimate;
	}//Set_Server 끝~
	//=====================
	public void  Set_Client ()
	{
		
		// Remote copies are moved only by received poses, so gravity is off and the collider is a
		// trigger.
		isMaster=false;
		attack_Animals.isControll=false;
		attack_Animals.body_collider.isTrigger=true;
		this.rigidbody.useGravity=false;
		this.animation.cullingType=AnimationCullingType.BasedOnRenderers;
	}//Set_Client 끝~
	// 업데이트
	//=====================
	public void  Update ()
	{
		bool flag_true=true;
		if (!PhotonNetwork.isMasterClient) {
			if (first_flag==flag_true) {
				
				if (!isMaster) {	// Simulate Other Players
					// Each frame covers a fraction deltaTime*5 of the remaining gap to the
					// received pose; at 60 fps that is about 8% per frame, so the motion eases in
					// rather than snapping.
					transform.position = Vector3.Lerp(transform.position, this.correctPlayerPos, Time.deltaTime * 5);
					transform.rotation = Quaternion.Lerp(transform.rotation, this.correctPlayerRot, Time.deltaTime *10);
				}
				else if(isMaster==flag_true)
					Set_Client();
				
			}
			
		} 
		
		else {
			
			// Covers this client becoming master after the previous master left.
			if (!isMaster)
				Set_Server();
			
			if (transform.position.y < -100) {
				PhotonNetwork.Destroy(gameObject);
			}
			
		}
		
	}//Update 끝~
	//=====================
	public void  OnPhotonSerializeView (PhotonStream stream,PhotonMessageInfo info)
	{
		if (stream.isWriting)										// 패킷 보낼때
		{
			// The read branch must read these values in exactly this order and with these types.
			stream.SendNext(attack_Animals.check_time);
			stream.SendNext(transform.position);
			stream.SendNext(transform.rotation);
			
			// This relies on Set_Animation storing the playing clip in animation.clip.
			stream.SendNext (animation.clip.name);
			stream.SendNext(animation[animation.clip.name].speed);
			
			stream.SendNext(attack_Animals.health);
			stream.SendNext(attack_Animals.monster_States);
			stream.SendNext(attack_Animals.attack_type);
			stream.SendNext(attack_Animals.idleAnimation_type);
			stream.SendNext(attack_Animals.sound_attack);												// 보낼 데이터를 넣는다
			
		}
		
		else																	// 패킷 받을때
		{
			// Returning here leaves the packet unread, which also stops a dead copy from being
			// revived by later packets.
			if(attack_Animals==null || effect_Sound==null)
				return;
			if(attack_Animals.monster_States == Monster_States_Barghest.Death)
				return;
			attack_Animals.check_time = (float)stream.ReceiveNext();	
			this.correctPlayerPos = (Vector3)stream.ReceiveNext();
			this.correctPlayerRot = (Quaternion)stream.ReceiveNext();
			
			string index_Name=(string)stream.ReceiveNext();
			float index_speed=(float)stream.ReceiveNext();
			attack_Animals.Set_Animation(index_Name,index_speed);
			
			float health_0=(float)stream.ReceiveNext();
			// Blood shows only after the first packet and only when health drops, for example from
			// 80 to 60.
			if((!(first_flag==false))&&(!(health<=health_0))){
				
				attack_Animals.Blood();
				
			}
			
			health=health_0;
			attack_Animals.health=health;
			
			attack_Animals.monster_States=(Monster_States_Barghest)stream.ReceiveNext();
			attack_Animals.attack_type=(int)stream.ReceiveNext();
			
			attack_Animals.idleAnimation_type=(int)stream.ReceiveNext();
			attack_Animals.sound_attack=(int)stream.ReceiveNext();
			
			if(first_flag==false){
				
				first_flag=true;
				
				transform.position = this.correctPlayerPos;
				transform.rotation = this.correctPlayerRot;
				
			}
			
			// On a state change the sound stops and the flag clears, so that the new state's sound
			// can play once.
			if(monster_States!=attack_Animals.monster_States){
				
				effect_Sound.Effect_Sound_Stop();
				effect_Sound_Flag=false;
				
			}
			
			monster_States=attack_Animals.monster_States;
			
			
			if(attack_Animals.monster_States==Monster_States_Barghest.Death){
				
				attack_Animals.Death();
				
			}
			
			else if(attack_Animals.monster_States==Monster_States_Barghest.Idle){
				
				if(effect_Sound_Flag==false){
					effect_Sound_Flag=true;
					
					if(attack_Animals.idleAnimation_type==0)
						effect_Sound.Effect_Sound_Play(0,false);
					else
						effect_Sound.Effect_Sound_Play(1,false);
				}
				
			}
			else if(attack_Animals.monster_States==Monster_States_Barghest.Attack||attack_Animals.monster_States==Monster_States_Barghest.Jump_Attack){
				
				if(effect_Sound_Flag==false){
					effect_Sound_Flag=true;
					effect_Sound.Effect_Sound_Play(attack_Animals.sound_attack,false);
				}
				
			}
			
			
		}
		
	}
}
