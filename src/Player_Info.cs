using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Player_Info : MonoBehaviour {
	//유저 정보 수집 [정적 변수]
	static public List<GameObject> users_info = new List<GameObject>();
	
	public bool test_flag = false;
	
	public float search_time = 1;	//몇 초에 한번씩 가져오는지

	private float check_time = 0;	//체크 시간
	
	private bool start_flag = false;	//1차로 연결되면 1회만 체크 안그러면 계속해서 플레이어들을 모으므로 프레임이 떨어진다

	public virtual void Start () {
		
	}
	
	// Update is called once per frame
	public virtual void FixedUpdate () {
		//Just test
		if(!test_flag)
		{
			//마스터 클라이언트만 실행 가능
			if(!PhotonNetwork.isMasterClient)
				return;	
			
			if(!start_flag)
			{
				Check_Start_Flag();
				return;
			}
		}
	
		//유저 정보 리스트 체크		
		check_time += Time.deltaTime;
		
		//이전에 체크한 시간보다 더 많으면
		if(check_time >= search_time)
		{
			check_time = 0;
			
			//초기화			
			users_info = new List<GameObject>();
			
			//플레이어 찾기
			Set_Player("Player");
			
			//우리팀 늑대 찾기			
			Set_Player("OurWolf");
			
			//적팀 늑대 찾기
			Set_Player("EnemyWolf");
		}
	}
	
	/// <summary>
	/// Sets the player.
	/// </summary>
	public virtual void Set_Player(string tag_name)
	{		
		//태그로 찾기
		GameObject[] tmp = GameObject.FindGameObjectsWithTag(tag_name);
		
		foreach(GameObject user_info in tmp)	//리스트 1개씩 접근
		{
			//랙돌이면 리스트에 넣지 않는다
			if(user_info.layer == LayerMask.NameToLayer("Ragdoll"))
				continue;
				
			//중복 값 체크
			if(!users_info.Contains(user_info))
				users_info.Add(user_info);
		}
	}
	
	/// <summary>
	/// Checks the start flag.
	/// 포톤 네트워크 서버랑 연결되어 있으면 체크
	/// </summary>
	public virtual void Check_Start_Flag()
	{
		//연결될 때 까지 유저 정보를 받아오지 않는다
		
		//core.dll 버전일때는 에러가 난다
		if(PhotonNetwork.connectionStateDetailed.ToString() == "Joined")
		{
			//체크 시간 초기화
			start_flag = true;
			check_time = search_time;
		}			
	}
}
