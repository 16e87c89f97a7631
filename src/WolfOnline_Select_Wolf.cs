using UnityEngine;

[System.Serializable]
public class WolfOnline_Select_Wolf : MonoBehaviour {
	//늑대 프리펩
	public GameObject[] wolf;
	//피 이미지
	public GameObject[] sprite_Blood;
	
	public GameObject[] Sprite_Select_Focus;
	
	int first_flag = 0;	//이 씬에 들어오먼 인트로는 보여주지 않는다.
	
	public GameObject[] sprite_server_focus;
	
	//중복 입력 방지
	private bool move_flag = false;

	public virtual void Start () {
		#region LOCALSAVEDATA
		//암호화 키 설정
		EncryptedPlayerPrefs.keys = new string[21];
		EncryptedPlayerPrefs.keys[0] = "<ENCRYPTION_KEY_0>";
		EncryptedPlayerPrefs.keys[1] = "<ENCRYPTION_KEY_1>";
		EncryptedPlayerPrefs.keys[2] = "<ENCRYPTION_KEY_2>";
		EncryptedPlayerPrefs.keys[3] = "<ENCRYPTION_KEY_3>";
		EncryptedPlayerPrefs.keys[4] = "<ENCRYPTION_KEY_4>";
		EncryptedPlayerPrefs.keys[5] = "<ENCRYPTION_KEY_5>";
		EncryptedPlayerPrefs.keys[6] = "<ENCRYPTION_KEY_6>";
		EncryptedPlayerPrefs.keys[7] = "<ENCRYPTION_KEY_7>";
		EncryptedPlayerPrefs.keys[8] = "<ENCRYPTION_KEY_8>";
		EncryptedPlayerPrefs.keys[9] = "<ENCRYPTION_KEY_9>";
		EncryptedPlayerPrefs.keys[10] = "<ENCRYPTION_KEY_10>";
		EncryptedPlayerPrefs.keys[11] = "<ENCRYPTION_KEY_11>";
		EncryptedPlayerPrefs.keys[12] = "<ENCRYPTION_KEY_12>";
		EncryptedPlayerPrefs.keys[13] = "<ENCRYPTION_KEY_13>";
		EncryptedPlayerPrefs.keys[14] = "<ENCRYPTION_KEY_14>";
		EncryptedPlayerPrefs.keys[15] = "<ENCRYPTION_KEY_15>";
		EncryptedPlayerPrefs.keys[16] = "<ENCRYPTION_KEY_16>";
		EncryptedPlayerPrefs.keys[17] = "<ENCRYPTION_KEY_17>";
		EncryptedPlayerPrefs.keys[18] = "<ENCRYPTION_KEY_18>";
		EncryptedPlayerPrefs.keys[19] = "<ENCRYPTION_KEY_19>";
		EncryptedPlayerPrefs.keys[20] = "<ENCRYPTION_KEY_20>";
		#endregion
				
		first_flag = EncryptedPlayerPrefs.GetInt("WOLFONLINE_SELECT_WOLF_FIRST_FLAG");
		
		//정상적으로 늑대 타입을 선택해서 들어와야 한다
		//첫 히트의 경우는 체크하지 않는다
		if(first_flag == 0)	//첫 실행인 경우
		{
			//처음에는 늑대 랜덤으로 선택되도록 한다
			EncryptedPlayerPrefs.SetInt("WOLF_BLOOD", Random.Range(0,3));
		}
		
		//서버 선택
		int server_id = EncryptedPlayerPrefs.GetInt("SERVER_SELECTED");
		if(server_id == 0)
		{
			Button_Server_World();
		}else{
			Button_Server_Local();
		}		
		//클레이아웃 초기화
		Set_Blood();
	}
	
	//선택한 늑대의 스프라이트를 클레이아웃의 해당 곳에 출력
	public virtual void Set_Blood()
	{
		int select_num = EncryptedPlayerPrefs.GetInt("WOLF_BLOOD");
		
		if(select_num == 0)
		{			
			Select_Mountain_Wolf();	//만약 처음 핏줄이 없는 상태이면 산악으로
		}else if(select_num == 1)
		{
			Select_Snow_Wolf();
		}else if(select_num == 2)
		{
			Select_Wild_Wolf();
		}
		
		//클레이아웃 이미지와 뽑은 이미지 출력
		Set_Select_Wolf();
	}
	
	//산악 늑대 선택
	public virtual void Select_Mountain_Wolf()
	{
		EncryptedPlayerPrefs.SetInt("WOLF_BLOOD", 0);
		
		//유저의 레이어는 말할 것도없이 타입이 0이든 타입이 3이든 타입이 5이든 유저는 "Player"이다.
		//문제는 캐릭터를 전환 후, KMBShadow on Cams 스크립트의 카메라의 active, non active Layers가 전환되지 않은 버그
		//따라서 전환하는 캐릭터에 따라 반드시 유저의 레이어를 설정한다
		EncryptedPlayerPrefs.SetString("USER_WOLF_LAYER", "Player");
		
		wolf[0].SetActive(true);	//산악		
		wolf[1].SetActive(false);	//설원
		wolf[2].SetActive(false);	//야생
		
		sprite_Blood[0].SetActive(true);	//산악 피 출력
		sprite_Blood[1].SetActive(false);	//설원
		sprite_Blood[2].SetActive(false);	//야생
		sprite_Blood[3].SetActive(false);	//클레이 아웃 이미지 0
		sprite_Blood[4].SetActive(true);	//클레이 아웃 이미지 1
		sprite_Blood[5].SetActive(true);	//클레이 아웃 이미지 2
				
		//클레이아웃 이미지와 뽑은 이미지 출력
		Set_Select_Wolf();
	}
	
	public virtual void Select_Snow_Wolf()
	{
		EncryptedPlayerPrefs.SetInt("WOLF_BLOOD", 1);
		EncryptedPlayerPrefs.SetString("USER_WOLF_LAYER", "Player_1");
		
		wolf[0].SetActive(false);	//산악
		wolf[1].SetActive(true);	//설원
		wolf[2].SetActive(false);	//야생
		
		sprite_Blood[0].SetActive(false);	//산악 피 출력
		sprite_Blood[1].SetActive(true);	//설원
		sprite_Blood[2].SetActive(false);	//야생
		sprite_Blood[3].SetActive(true);	//클레이 아웃 이미지 0
		sprite_Blood[4].SetActive(false);	//클레이 아웃 이미지 1
		sprite_Blood[5].SetActive(true);	//클레이 아웃 이미지 2
		
		//클레이아웃 이미지와 뽑은 이미지 출력
		Set_Select_Wolf();
	}
	
	public virtual void Select_Wild_Wolf()
	{
		EncryptedPlayerPrefs.SetInt("WOLF_BLOOD", 2);
		EncryptedPlayerPrefs.SetString("USER_WOLF_LAYER", "Player_2");
		
		wolf[0].SetActive(false);	//산악
		wolf[1].SetActive(false);	//설원
		wolf[2].SetActive(true);	//야생
		
		sprite_Blood[0].SetActive(false);	//산악 피 출력
		sprite_Blood[1].SetActive(false);	//설원
		sprite_Blood[2].SetActive(true);	//야생
		sprite_Blood[3].SetActive(true);	//클레이 아웃 이미지 0
		sprite_Blood[4].SetActive(true);	//클레이 아웃 이미지 1
		sprite_Blood[5].SetActive(false);	//클레이 아웃 이미지 2
		
		//클레이아웃 이미지와 뽑은 이미지 출력
		Set_Select_Wolf();
	}
	
	//뽑은 이미지 포커스
	public virtual void Set_Select_Wolf()
	{
		int select_num = EncryptedPlayerPrefs.GetInt("WOLF_SELECTE_" + EncryptedPlayerPrefs.GetInt("WOLF_BLOOD"));
		
		//전체 이미지 비활성화
		for(int i = 0; i < Sprite_Select_Focus.Length; i++)
			Sprite_Select_Focus[i].SetActive(false);

		//해당 이미지만 활성화
		Sprite_Select_Focus[select_num].SetActive(true);
	}
	
	//뽑기
	public virtual void Button_Wolf_Select_0()
	{
		EncryptedPlayerPrefs.SetInt("WOLF_SELECTE_" + EncryptedPlayerPrefs.GetInt("WOLF_BLOOD"), 0);
		
		//뽑은 정보를 선택된 것으로 출력
		Set_Select_Wolf();
	}
	
	//뽑기
	public virtual void Button_Wolf_Select_1()
	{
		EncryptedPlayerPrefs.SetInt("WOLF_SELECTE_" + EncryptedPlayerPrefs.GetInt("WOLF_BLOOD"), 1);
		
		//뽑은 정보를 선택된 것으로 출력
		Set_Select_Wolf();
	}
	
	//뽑기
	public virtual void Button_Wolf_Select_2()
	{
		EncryptedPlayerPrefs.SetInt("WOLF_SELECTE_" + EncryptedPlayerPrefs.GetInt("WOLF_BLOOD"), 2);
		
		//뽑은 정보를 선택된 것으로 출력
		Set_Select_Wolf();
	}
	
	//뽑기
	public virtual void Button_Wolf_Select_3()
	{
		EncryptedPlayerPrefs.SetInt("WOLF_SELECTE_" + EncryptedPlayerPrefs.GetInt("WOLF_BLOOD"), 3);
		
		//뽑은 정보를 선택된 것으로 출력
		Set_Select_Wolf();
	}
	

	// Update is called once per frame
	public virtual void Update () {		
	}
	
	//우측 하단 뒤로가기
	public virtual void Button_Back()
	{
		Camera.main.SendMessage("Move_Scene","WolfOnline_Main", SendMessageOptions.DontRequireReceiver);
	}
	
	//우측 하단 확인
	public virtual void Button_Ok()
	{
		//중복 입력 체크
		if(move_flag)
			return;

		move_flag = true;

		//유저 이름을 체크한다
		if(string.IsNullOrEmpty(EncryptedPlayerPrefs.GetString("USER_ID")))
		{
			//유저 이름이 없으면... "Unnamed" 집어 넣는다
			EncryptedPlayerPrefs.SetString("USER_ID","Unnamed");
		}

		//인트로 본적이 없으면
		if(first_flag == 0)
		{
			//그냥 인트로를 보여준다
			Camera.main.SendMessage("Move_Scene", "WolfOnline_Tutorial", SendMessageOptions.DontRequireReceiver);
			
		}else{
			int select_num = EncryptedPlayerPrefs.GetInt("WOLF_BLOOD");
			string name = "WolfOnline_Map_Mountain";	//산악
			
			if(select_num == 0)
			{
				name = "WolfOnline_Map_Mountain";				
			}else if(select_num == 1)
			{
				name = "WolfOnline_Map_Snow";
			}else if(select_num == 2)
			{
				name = "WolfOnline_Map_Wild";
			}			
			
			Camera.main.SendMessage("Move_Scene", name, SendMessageOptions.DontRequireReceiver);
			
		}
	}
	
	//서버 월드 선택
	public virtual void Button_Server_World()
	{
		//월드 판게아 선택
		sprite_server_focus[0].SetActive(true);
		sprite_server_focus[1].SetActive(false);
		EncryptedPlayerPrefs.SetInt("SERVER_SELECTED", 0);	//한 서버만 가능
	}
	
	//서버 판게아 선택
	public virtual void Button_Server_Local()
	{
		//로컬 판게아 선택
		sprite_server_focus[0].SetActive(false);
		sprite_server_focus[1].SetActive(true);
		EncryptedPlayerPrefs.SetInt("SERVER_SELECTED", 1);	//한 서버만 가능
	}	
}
