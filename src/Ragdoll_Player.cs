using UnityEngine;

[System.Serializable]
/// <summary>
/// Ragdoll_ Player.
/// 플레이어가 죽었을때 잠시 남아있는 모습
/// </summary>
public class Ragdoll_Player : MonoBehaviour {

	private PhotonView _PhotonView; //포톤뷰

	UILabel label_count;
	public float create_time = 10;	//몇초후에 다시 태어나는지
	private float check_time;	//시간 체크
	private bool create_flag;	//중복 생성 체크
	public	Transform camera_target;	//카메라가 위치할 지점
	
	//플레이어 소리
	private PlayerSound playerSound;
	
	// Use this for initialization
	public virtual void Start () 
	{
		_PhotonView = gameObject.GetComponent(typeof(PhotonView)) as PhotonView;playerSound = GetComponent(typeof(PlayerSound)) as PlayerSound;	//플레이어 소리 스크립트
		
		if(_PhotonView.isMine)	//포톤뷰가 true 인거는 자신만 실행		
		{
			gameObject.tag = "Player";	
			
			if(camera_target != null)	//카메라의 타겟이 있으면
				Camera.mainCamera.SendMessage("Set_Camera_Target",camera_target, SendMessageOptions.DontRequireReceiver);//카메라의 타겟을 지정
					
			//팝업이 있는지 체크하고
			if(Check_Popup())
			{
				//HUD를 비활성화 시킨다
				Camera.mainCamera.SendMessage("CharacterHUD_OnOff",false, SendMessageOptions.DontRequireReceiver);
			}
			
			if(playerSound)
				playerSound.SetAudioPlay(Random.Range(0, playerSound.audio_clip.Length), false);
			
			EncryptedPlayerPrefs.SetInt("PLAYER_USER_KILL",0);	//접속해서 킬수 초기화
		}else{
			if(playerSound)
				playerSound.SetAudioPlay2(Random.Range(0,playerSound.audio_clip.Length), false, 1);	//소리파인입력 출력
		}
	
	}	
	
	// Update is called once per frame
	public virtual void Update () 
	{
		if(!_PhotonView.isMine)	//포톤뷰가 true 인거는 자신만 실행	
			return;
		
		//캐릭터가 생성이 된경우는 실행하지 않는다
		if(create_flag)
			return;
		
		check_time += Time.deltaTime;	//체크 시간 증가		
		
		float time = create_time - check_time;	//create_time 의 몇 초가 지나갔는지 체크			
		
		if(time <= 0)	//만약 time이 0이하일 경우
			Create_Player();	//캐릭터 생성		
		
						
	}
	
	public virtual void Create_Player()
	{
		//중복 생성이 되지 않도록 체크			
		create_flag = true;
				
		gameObject.tag = "Ragdoll";	//태그를 랙드롤로 바꾼다. 서버에 있는 스크립트나 캐릭터들이 자신의 태그가 "ragdoll" 인지 체크한다./
		GameObject masterjoin = GameObject.Find("Master_Join");	//master_Join을 찾아서 실행

		if(masterjoin)
			masterjoin.SendMessage("Create_Player",SendMessageOptions.DontRequireReceiver); //플레이어 생성
	}
	
	//팝업이 있는지 체크한다
	public virtual bool Check_Popup()
	{
		bool popup = false;		//팝업이 있는지 한단하는 변수
		GameObject popup_list = null;	//  팝업을 넣을 변수
		
		//씬에 Popup가 있는지 태그를 이용하여 찾는다. 3종류
		popup_list = GameObject.FindWithTag("Popup_Map");
		if(popup_list != null)
		{
			popup = true;
		}
		//씬에 Popup가 있는지 태그를 이용하여 찾는다. 3종류
		popup_list = GameObject.FindWithTag("Popup_Info");
		if(popup_list != null)
		{
			popup = true;
		}		
		//씬에 Popup가 있는지 태그를 이용하여 찾는다. 3종류
		popup_list = GameObject.FindWithTag("Popup_Notice");
		if(popup_list != null)
		{
			popup = true;
		}			
		
		return popup;
	}
}
