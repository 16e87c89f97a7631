/*
 * Mirrors a networked animal through Photon. The master client simulates it with physics, and the
 * other clients follow the streamed data. Start chooses server or client mode, and Update switches
 * modes when master status changes, because Set_Server takes ownership of the view for the master.
 * The owner sends pose, clip, speed and health. Receivers read them in the same order, ease toward
 * the pose, crossfade the clip, play the attack sound at clip start, and show blood on health
 * loss.
 */
using UnityEngine;

[System.Serializable]
public class Attack_Animals_Remote : MonoBehaviour {
	
	private PhotonView _PhotonView;
    private bool first_flag;
    private Vector3 correctPlayerPos = Vector3.zero; 
    private Quaternion correctPlayerRot = Quaternion.identity;
	private Attack_Animals attack_Animals;
	private bool isMaster;
	private float health;
	
	public void Start () {
		_PhotonView = GetComponent(typeof(PhotonView)) as PhotonView ;
        attack_Animals = GetComponent(typeof(Attack_Animals)) as Attack_Animals;
		if(PhotonNetwork.isMasterClient) Set_Server();
		else Set_Client();
	}
	
	/// <summary>
	/// The master animates even off-screen, uses a solid collider and gravity, and takes ownership
	/// of the view so it is the one that writes the stream.
	/// </summary>
	public void Set_Server () {
		isMaster = true;
		attack_Animals.isControll = true;
		animation.cullingType = AnimationCullingType.AlwaysAnimate;
		attack_Animals.body_collider.isTrigger = false;
		rigidbody.useGravity = true;
		
		_PhotonView.TransferOwnership(PhotonNetwork.masterClient);
	}
	
	/// <summary>
	/// Clients use a trigger collider and no gravity, so physics does not fight the eased
	/// transform.
	/// </summary>
	public void Set_Client () {
		isMaster = false;
		attack_Animals.isControll = false;
		animation.cullingType = AnimationCullingType.BasedOnRenderers;
		attack_Animals.body_collider.isTrigger = true;
		rigidbody.useGravity = false;
	}
	
	
	public void Update () 
    { 
    	if(!PhotonNetwork.isMasterClient) {
	    	if(!isMaster) { 
	            transform.position = Vector3.Lerp(transform.position, correctPlayerPos, Time.deltaTime * 5); 
	            transform.rotation = Quaternion.Lerp(transform.rotation, correctPlayerRot, Time.deltaTime * 10); 
	        } else if(isMaster && first_flag) Set_Client();
		} else {
			if(!isMaster) Set_Server();
			// The master removes an animal that has fallen below y = -100 on every client.
			if(transform.position.y < -100) PhotonNetwork.Destroy(gameObject);
		}
    } 
	
    public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info) { 
    	if(animation == null) return;
		if(attack_Animals == null) return;	
        if (stream.isWriting) { 
	      	stream.SendNext(transform.position); 
	        stream.SendNext(transform.rotation); 
			stream.SendNext(animation.clip.name);
			stream.SendNext(animation[animation.clip.name].speed);
			stream.SendNext(attack_Animals.health);  
        } else { 
        	correctPlayerPos = ((Vector3) stream.ReceiveNext()); 
        	correctPlayerRot = ((Quaternion) stream.ReceiveNext()); 
			string anim = (string) stream.ReceiveNext();
			object anim_speed = stream.ReceiveNext();
			animation[anim].speed = (float) anim_speed;
			// Setting the clip keeps the clip name current, so this client writes the right name
			// if it becomes master.
			animation.clip = animation.GetClip(anim);
			animation.CrossFade(anim);
			if(attack_Animals.attackAnimation.name == anim) {
				// The attack sound plays only when a packet arrives while the attack clip is at
				// time 0.
				if(animation[anim].time == 0) audio.Play(); 
			}
            float get_Health = (float)stream.ReceiveNext();
            if(first_flag && get_Health < health)
                attack_Animals.Blood();
            health = get_Health;
            attack_Animals.health = health;    
            if(!first_flag) {
			    first_flag = true;
			    transform.position = correctPlayerPos;
			    transform.rotation = correctPlayerRot;
			}
        } 
    }
}
