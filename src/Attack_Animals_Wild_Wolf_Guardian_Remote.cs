/*
 * Mirrors a networked wild wolf guardian between Photon clients. Start and Update give AI control
 * to the Attack_Animals_Wild_Wolf_Guardian component only on the owning client, while non-owners
 * ease toward the last received pose. The owner writes position, rotation, clip name, clip speed,
 * health and status. Receivers read these back in the same order, replay the clip, show blood on
 * health loss, and play one sound per status change.
 */
using UnityEngine;

[System.Serializable]
public class Attack_Animals_Wild_Wolf_Guardian_Remote : MonoBehaviour 
{
	//플레이어
	private	PhotonView	_PhotonView;	//PhotonView 컴퍼넌트를 저장할 변수
	/// <summary>
	/// False until the first packet, which is applied as a snap and does not trigger blood.
	/// </summary>
	private bool		first_flag;		//최초 생성 체크용
	//position, rotation 동기화
	private Vector3		correctPlayerPos	= Vector3.zero;
	private Quaternion	correctPlayerRot	= Quaternion.identity;
	//내/외 체크
	private Attack_Animals_Wild_Wolf_Guardian	attack_Animals;
	//마즈 체크
	private bool		isMaster;
	//사운드
	private float		health;
	private Effect_Sound	effect_Sound;
	private bool				effect_Sound_Flag;
	private bool				effect_Sound_Flag_Temp;
	
	/////////////////////////////////
	//상태
	private int			status;
	
	void Start ()
	{
		//포톤 뷰 컴퍼넌트를 할당
		_PhotonView = GetComponent<PhotonView>();
		attack_Animals	= GetComponent<Attack_Animals_Wild_Wolf_Guardian>();
		//sync
		if(_PhotonView.isMine) {
			isMaster = true;
			attack_Animals.isControll = true;
			
		} else {
			attack_Animals.isControll = false;
		}
		//사운드
	    effect_Sound  = (Effect_Sound) gameObject.GetComponent(typeof(Effect_Sound));
	}

	void Update ()
	{
		if(!_PhotonView.isMine) {
			// At 60 fps, position closes about 8% of the remaining gap per frame, and rotation
			// about twice that.
			transform.position	= Vector3.Lerp (transform.position, correctPlayerPos,  Time.deltaTime * 5);
			transform.rotation	= Quaternion.Lerp (transform.rotation , correctPlayerRot , Time.deltaTime * 10);
		} else if(!isMaster) {
			// Runs once if this client becomes the owner after Start, handing AI control to the
			// local guardian.
			isMaster = true;
			attack_Animals.isControll = true;
		}
	}
	
	//Photon
	void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
	{	
		if(stream.isWriting) {
			
			//position, rotation 동기화
			stream.SendNext(transform.position);
			stream.SendNext(transform.rotation);
			//animer 동기화
			stream.SendNext(animation.clip.name);
			stream.SendNext(animation[animation.clip.name].speed);
			stream.SendNext(attack_Animals.health);
			stream.SendNext(attack_Animals.status);
			
		} else {
			if(attack_Animals == null) return;
			// A dead copy ignores further packets, so Death below is started only once.
			if(attack_Animals.status == -99) return;
			
			//position, rotation 동기화
			correctPlayerPos	= (Vector3) stream.ReceiveNext();
			correctPlayerRot	= (Quaternion) stream.ReceiveNext();	
			//animer 동기화
			string animation_clip	= (string) stream.ReceiveNext();
			object animation_speed	= stream.ReceiveNext();
			
			animation[animation_clip].speed = (float) animation_speed; 
			animation.CrossFade(animation_clip);
			
			float new_health	= (float) stream.ReceiveNext();
			// A drop in health after the first packet shows the blood effect locally.
			if(first_flag && health > new_health) attack_Animals.Blood();
			
			health  = new_health;
			attack_Animals.health = health;
			attack_Animals.status		= (int) stream.ReceiveNext();
			
			//Catch 1st vector
			if(!first_flag) {
				first_flag = true;
				transform.position = correctPlayerPos;
				transform.rotation = correctPlayerRot;
			}
			//상태 변경 시 초기 값 적용----------------
			if(status != attack_Animals.status) {
				//사운드
				effect_Sound.Effect_Sound_Stop();
				effect_Sound_Flag = false;
			}
			
			status			= attack_Animals.status;
			//--------------------------------------
			
			//죽음
			if(attack_Animals.status == -99) {
				StartCoroutine(attack_Animals.Death());
			//달리기
			} else if(attack_Animals.status == 2) {
				//사운드
				if(!effect_Sound_Flag) {
					effect_Sound_Flag = true;
					// Sound index 0 with true is the same pair the owner passes when it starts a
					// chase.
					effect_Sound.Effect_Sound_Play(0, true);
				}
			//공격
			} else if(attack_Animals.status == 3) {
				//사운드
				if(!effect_Sound_Flag) {
					effect_Sound_Flag = true;
					effect_Sound.Effect_Sound_Play(1, false);
				}
			//폭흡
			} else if(attack_Animals.status == 5) { 
				//사운드
				if(!effect_Sound_Flag) {
					effect_Sound_Flag = true;
					effect_Sound.Effect_Sound_Play(3, false);
				}
			}
		}
	}
}
