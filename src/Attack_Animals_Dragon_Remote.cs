/*
 * Keeps a networked dragon in step across Photon clients. The owning client writes position,
 * rotation, animation clip and speed, health, status, check time, waypoint and fly flag in a fixed
 * order, and other clients read them back in that same order. Remote copies ease toward the
 * received pose in Update, while received status and waypoint changes trigger flame, death, blood
 * and sound effects. Awake caches the components that both paths use.
 */
using UnityEngine;

[System.Serializable]
public class Attack_Animals_Dragon_Remote : MonoBehaviour {
	private PhotonView _PhotonView;
	
	private bool first_flag;
	
	private Vector3 correctPlayerPos = Vector3.zero;
	private Quaternion correctPlayerRot = Quaternion.identity;
	
	private Attack_Animals_Dragon attack_Animals;
	
	private bool isMaster;
	
	private Effect_Sound effect_Sound;
	private bool effect_Sound_Flag;
	private bool effect_Sound_Flag_Temp;
	
	private int status;
	private int currentWaypoint;
	
	public virtual void Awake () {
		_PhotonView = (PhotonView)GetComponent(typeof(PhotonView));
		
		attack_Animals = (Attack_Animals_Dragon)GetComponent(typeof(Attack_Animals_Dragon));
		
		// Ownership decides which copy runs Attack_Animals_Dragon's own control logic through
		// isControll.
		if (_PhotonView.isMine == true) {
			isMaster = true;
			attack_Animals.isControll = true;
		}
		else attack_Animals.isControll = false;
		
		effect_Sound = (Effect_Sound)gameObject.GetComponent(typeof(Effect_Sound));
	}

	public virtual void Update () {
		if (!_PhotonView.isMine) {
			// With a factor of Time.deltaTime*5, at 60 fps each frame closes about 8% of the gap
			// to the last received pose.
			transform.position = Vector3.Lerp(transform.position, correctPlayerPos, Time.deltaTime*5);			
			transform.rotation = Quaternion.Lerp(transform.rotation, correctPlayerRot, Time.deltaTime*5);
		}
		else if (isMaster == false) {
			// Handles ownership that arrives after Awake, granting control once.
			isMaster = true;
			attack_Animals.isControll = true;
		}
	}
	
	public virtual void OnPhotonSerializeView (PhotonStream stream, PhotonMessageInfo info) {
		if (stream.isWriting) {
			stream.SendNext(transform.position);
			stream.SendNext(transform.rotation);
			// Each SendNext must be matched by a ReceiveNext of the same type and position in the
			// read branch below.
			stream.SendNext(animation.clip.name);
			stream.SendNext(animation[animation.clip.name].speed);
			
			stream.SendNext(attack_Animals.health);
			stream.SendNext(attack_Animals.status);
			
			stream.SendNext(attack_Animals.check_time);
			stream.SendNext(attack_Animals.currentWaypoint);
			
			stream.SendNext(attack_Animals.fly_Animation_flag);
		}
		
		else {
			if (attack_Animals == null) return;
			// After death status -99, later packets are ignored and their values left unread.
			if (attack_Animals.status == -99) return;
			
			correctPlayerPos = (Vector3)stream.ReceiveNext();			
			correctPlayerRot = (Quaternion)stream.ReceiveNext();
			
			string animation_clip = System.Convert.ToString(stream.ReceiveNext());
			float animation_speed = (float)stream.ReceiveNext();
			animation[animation_clip].speed = animation_speed;
			animation.CrossFade(animation_clip);
			
			float newHealth  = (float)stream.ReceiveNext();
			// first_flag suppresses blood on the first packet, since local health has not yet been
			// synced.
			if (first_flag && attack_Animals.health > newHealth) attack_Animals.Blood();
			attack_Animals.health = newHealth;
			attack_Animals.status = (int)stream.ReceiveNext();
			
			attack_Animals.check_time = (float)stream.ReceiveNext();
			attack_Animals.currentWaypoint = (int)stream.ReceiveNext();
			
			attack_Animals.fly_Animation_flag = (bool)stream.ReceiveNext();
			
			// The first packet snaps the pose instead of lerping from the spawn point.
			if (!first_flag) {
				first_flag = true;
				transform.position = correctPlayerPos;
				transform.rotation = correctPlayerRot;
			}
			
			if (attack_Animals.status == -99) StartCoroutine(attack_Animals.Death());
			
			if (attack_Animals.status == 8) attack_Animals.Set_Flame(true);
			else attack_Animals.Set_Flame(false);
			
			if (attack_Animals.status == 7) {
				// effect_Sound_Flag lets a status play its sound only once until it is cleared
				// below.
				if (effect_Sound_Flag == false) {
					effect_Sound_Flag = true;
					effect_Sound.Effect_Sound_Play(1, false);
				}}
			
			else if (attack_Animals.status == 3) {
				if (effect_Sound_Flag == false && animation_clip == attack_Animals.attackAnimation.name) {
					effect_Sound_Flag = true;
					effect_Sound.Effect_Sound_Play(0, false);
				}}
				
			else if (attack_Animals.status == 4) {
				if (effect_Sound_Flag == false) {
					effect_Sound_Flag = true;
					
					if (attack_Animals.currentWaypoint == 6)
					effect_Sound.Effect_Sound_Play(3, false);
					else 
					effect_Sound.Effect_Sound_Play(2, true);
				}}
				
			else if (attack_Animals.status == 5 || attack_Animals.status == 6) {
				if (effect_Sound_Flag == false) {
					effect_Sound_Flag = true;
					effect_Sound.Effect_Sound_Play(4, false);
				}}
				
			else if (attack_Animals.status == 8) {
				if (effect_Sound_Flag == false) {
					effect_Sound_Flag = true;
					effect_Sound.Effect_Sound_Play(5, true);
				}}	
			
			else if (animation_clip == "walk") effect_Sound.Effect_Sound_Play_isPlaying(7, false);
			
			
			// The flag is cleared after the sound checks, so a new status plays on the next
			// packet: going from 3 to 7 leaves the flag set this packet, clears it, and plays clip
			// 1 on the following one.
			if (status != attack_Animals.status) effect_Sound_Flag = false;
			// In status 4, a waypoint step from 5 to 6 or 7 to 8 also re-arms the sound.
			if (attack_Animals.status == 4) 
			if (attack_Animals.currentWaypoint == 6 && currentWaypoint == 5) effect_Sound_Flag = false;
			else if (attack_Animals.currentWaypoint == 8 && currentWaypoint == 7) effect_Sound_Flag = false;
			
			// Leaving status 8 stops the sound that status started.
			if (status == 8 && attack_Animals.status != 8) effect_Sound.Effect_Sound_Stop();
			
			// Stored last so the checks above compare against the previous packet.
			status = attack_Animals.status;
			currentWaypoint = attack_Animals.currentWaypoint;
		}
	}
}
