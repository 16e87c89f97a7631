/*
 * Keeps a networked wolf guardian in step across Photon clients. The owning client streams the
 * controller's timer, its transform, the current clip and its speed, health, status and attack
 * type. Every other client reads these back in the same order, eases toward the received pose each
 * frame, replays the animation, shows blood when health drops, and maps each status to a sound,
 * with camera shake for some statuses. Start must run before any packet is read, because the read
 * path uses the controller, sound and shake objects that Start looks up.
 */
using UnityEngine;

[System.Serializable]
public class Attack_Animals_Mountain_Wolf_Guardian_Remote : MonoBehaviour {
	
	private PhotonView _PhotonView;
    /// <summary>
    /// Set after the first received packet; until then a health drop shows no blood, and the pose
    /// is snapped instead of eased.
    /// </summary>
    private bool first_flag;
    private Vector3 correctPlayerPos;
    private Quaternion correctPlayerRot;
	private Attack_Animals_Mountain_Wolf_Guardian attack_Animals;
	private bool isMaster;
	private float health;
	
	private Effect_Sound effect_Sound;
	private bool effect_Sound_Flag;
	private bool effect_Sound_Flag_Temp;
	/// <summary>
	/// Last status applied on this client, compared with each new packet to reset the one-shot
	/// sound, shake and jump flags.
	/// </summary>
	private int status;
    private GameObject cameraShake;
	/// <summary>
	/// Lets the status 6 shake fire once per animation cycle.
	/// </summary>
	private bool Start_Shake_flag;
	private bool jumpAnimation_flag;	
     
    public Attack_Animals_Mountain_Wolf_Guardian_Remote() {
        correctPlayerPos = Vector3.zero; 
        correctPlayerRot = Quaternion.identity;
    }
	
	public void Start () {
		_PhotonView = GetComponent(typeof(PhotonView)) as PhotonView ;
        attack_Animals = GetComponent(typeof(Attack_Animals_Mountain_Wolf_Guardian)) as Attack_Animals_Mountain_Wolf_Guardian;
		// Only the owner drives the controller's logic; other copies just mirror the received
		// state.
		if(_PhotonView.isMine) {	
			isMaster = true;
			attack_Animals.isControll = true;
		} else {
			attack_Animals.isControll = false;
		}
		effect_Sound = gameObject.GetComponent(typeof(Effect_Sound)) as Effect_Sound;
        cameraShake = GameObject.FindWithTag("CameraShake");
		
	}
	
	public void Update () 
    { 
    	// Non-owners ease toward the last received pose; at 60 fps each frame closes about 5/60,
    	// roughly 8%, of the position gap. An owner that was not master at Start takes control
    	// once.
    	if(!_PhotonView.isMine) { 
            transform.position = Vector3.Lerp(transform.position, correctPlayerPos, Time.deltaTime * 5); 
            transform.rotation = Quaternion.Lerp(transform.rotation, correctPlayerRot, Time.deltaTime * 10); 
        } else if(!isMaster) {
			isMaster = true;
			attack_Animals.isControll = true;
		}
    } 
	
    public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info) { 
        // Eight values are written, and the read branch must take them in exactly this order and
        // with these types.
        if (stream.isWriting) { 
        	stream.SendNext(attack_Animals.check_time);
	      	stream.SendNext(transform.position); 
	        stream.SendNext(transform.rotation); 
			stream.SendNext(animation.clip.name);
			stream.SendNext(animation[animation.clip.name].speed);
			stream.SendNext(attack_Animals.health);  
            stream.SendNext(attack_Animals.status);  
            stream.SendNext(attack_Animals.attack_type);  
        } else { 
            if(attack_Animals == null) return;		
			// After death has been applied, later packets are ignored, so Death is started only
			// once.
			if(attack_Animals.status == -99) return;
			
        	attack_Animals.check_time = ((float) stream.ReceiveNext());  
        	correctPlayerPos = ((Vector3) stream.ReceiveNext()); 
        	correctPlayerRot = ((Quaternion) stream.ReceiveNext()); 
			string anim = (string) stream.ReceiveNext();
			object anim_speed = stream.ReceiveNext();
			animation[anim].speed = (float) anim_speed;
			// The jump-start clip is crossfaded only once until the status changes, so repeated
			// packets do not restart it.
			if ( anim == attack_Animals.jump_Start_Animation.name){
				if(!jumpAnimation_flag){
					jumpAnimation_flag = true;
					animation.CrossFade(anim);
				}	
			} else {
				animation.CrossFade(anim);	
			}
            float get_Health = (float)stream.ReceiveNext();
            // For example, health going from 100 to 80 between packets triggers Blood; the very
            // first packet never does.
            if(first_flag && get_Health < health)
                attack_Animals.Blood();
            health = get_Health;
            attack_Animals.health = health;   
            attack_Animals.status = (int)stream.ReceiveNext(); 
            attack_Animals.attack_type = (int)stream.ReceiveNext(); 
            if(!first_flag) {
			    first_flag = true; 
			    transform.position = correctPlayerPos;
			    transform.rotation = correctPlayerRot;
			}
            
            // A new status stops the current sound and re-arms the sound, shake and jump flags for
            // the new state.
            if(status != attack_Animals.status) {
            	effect_Sound.Effect_Sound_Stop();
				effect_Sound_Flag = false;
				Start_Shake_flag = false;
				jumpAnimation_flag = false;
			}
            
            status = attack_Animals.status;
            // Each status maps to a fixed sound index; only status 5 loops its sound, and status 1
            // also shakes the camera.
            if(attack_Animals.status == -99) {
            	StartCoroutine_Auto(attack_Animals.Death());
            } else if(attack_Animals.status == 1) {
            	if(!effect_Sound_Flag) {
            		effect_Sound_Flag = true;
            		effect_Sound.Effect_Sound_Play(0, false);
					cameraShake.SendMessage("Start_Shake", SendMessageOptions.DontRequireReceiver);	
				}
			} else if(attack_Animals.status == 2 || attack_Animals.status == 7) {
            	if(!effect_Sound_Flag) {
            		effect_Sound_Flag = true;
            		effect_Sound.Effect_Sound_Play(1, false);
				}
			} else if(attack_Animals.status == 3 ) {
            	if(!effect_Sound_Flag) {
            		effect_Sound_Flag = true;
            		effect_Sound.Effect_Sound_Play(5, false);
				}
			} else if(attack_Animals.status == 5) {
            	if(!effect_Sound_Flag) {
            		effect_Sound_Flag = true;
            		effect_Sound.Effect_Sound_Play(2, true);
				}
            } else if(attack_Animals.status == 6) {
            	if(!effect_Sound_Flag) {
            		effect_Sound_Flag = true;
            		effect_Sound.Effect_Sound_Play(3, false);
				}
				
            	// The shake re-arms when the clip is back at time 0. It then fires once the clip
            	// passes half its length for attack type 1, or a fifth for type 5; for a 2 s clip
            	// that is 1.0 s or 0.4 s.
            	if(Start_Shake_flag) {
            		if(attack_Animals.attack_type == 1) {
            			if(animation[anim].time == 0) Start_Shake_flag = false;
            		} else if(attack_Animals.attack_type == 5) {
            			if(animation[anim].time == 0) Start_Shake_flag = false;
            		}
            	}
            	
            	if(!Start_Shake_flag) {
	            	if(attack_Animals.attack_type == 1) {
	            		if(animation[anim].time >= animation[anim].length/2) {
	            			Start_Shake_flag = true;
							cameraShake.SendMessage("Start_Shake", SendMessageOptions.DontRequireReceiver);
							effect_Sound.Effect_Sound_Play(0, false);	
	            		}
	          		} else if(attack_Animals.attack_type == 5) {
	            		if(animation[anim].time >= animation[anim].length/5) {
	            			Start_Shake_flag = true;
	            			cameraShake.SendMessage("Start_Shake", SendMessageOptions.DontRequireReceiver);
							effect_Sound.Effect_Sound_Play(0, false);	
	            		}
	          		}
	          	}
            }
        } 
    }
}
