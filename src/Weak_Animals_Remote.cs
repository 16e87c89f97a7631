using UnityEngine;

[System.Serializable]
/// <summary>
/// Weak_ animals_ remote.
/// 코드의 모듈화를 위해 Pun의 PhotonView를 관리하는 스트립트 생성
/// </summary>
public class Weak_Animals_Remote : MonoBehaviour {
	private PhotonView _PhotonView; //포톤뷰
	private bool first_flag = false;

	private Vector3 correctPlayerPos = Vector3.zero; //We lerp towards this
	private Quaternion correctPlayerRot = Quaternion.identity; //We lerp towards this	

	private Weak_Animals weak_Animals;

	private bool isMaster;	//마스터 클라이언트인지 체크
	
	//피가 나오는 연출을 표시하고 싶다, weak_Animals.health가 포톤 리알타임에서 정상적으로 동기화되지 않는다. 값이 제대로 넘어오지 않는다, health라는 변수를 만들어서 포톤에서 하는게 아니라, 내가 연산 값을 해준다
	private float health;
	
	public virtual void Start () {
		_PhotonView = GetComponent(typeof(PhotonView)) as PhotonView;	//PhotonView
		weak_Animals = GetComponent(typeof(Weak_Animals)) as Weak_Animals;
		
		//클라이언트인지 서버인지 체크
		if(PhotonNetwork.isMasterClient)
			Set_Server();
		else
			Set_Client();		
	}
		
	public virtual void Set_Server()
	{
		isMaster = true;
		
		weak_Animals.isControll = true; //컨트롤 가능
				
		//마스터 클라이언트는 항상 애니매이션을 출력해줘야 한다.
		animation.cullingType = AnimationCullingType.AlwaysAnimate;
		
		rigidbody.useGravity = true;
		
		//마스터 클라이언트가 사라지면 그 다음 게스트가 마스터 클라이언트가 된다
		_PhotonView.TransferOwnership(PhotonNetwork.masterClient);
		
		
	}
	
	public virtual void Set_Client()
	{
		isMaster = false;
		
		weak_Animals.isControll = false;	//컨트롤에서 거리에 따라 애니매이션 출력
		
		//거리에 따라 애니매이션을 출력
		animation.cullingType = AnimationCullingType.BasedOnRenderers;
		
		rigidbody.useGravity = false;
	}
	
	
	//client는 master의 데이터를 lerp로 자연스럽게 보간 이동 시킨다
	//클라이언트에서 이루어진다	
	public virtual void Update () {
		bool enable_print = true;
		
		if(!PhotonNetwork.isMasterClient)
		{
			//마스터 클라이언트가 아닐경우
			//마스터 클라이언트 외에 다른 클라이언트가 update를 실행하게 된다
			if(isMaster == false)	//마스터 클라이언트가 아닐경우, 즉 현재는 클라이언트이다(본체이다)
			{
				//isMaster의 상태는 false이고 현재는 클라이언트이므로 서버를 좇아가도록 한다
				transform.position = Vector3.Lerp(transform.position, correctPlayerPos, Time.deltaTime * 5);
				transform.rotation = Quaternion.Lerp(transform.rotation, correctPlayerRot, Time.deltaTime * 10);
				
			}else if(isMaster == enable_print && first_flag == enable_print){
				
				Set_Client();
			}
			
		}else{
			//마스터다
			//마스외지만 isMaster가 false이다
			if(isMaster == false)
			{
				//서버 권한을 넘겨받는다
				Set_Server();					
			}
			
			//맵 아래로 떨어지면 제거한다
			if(transform.position.y < -100)
				PhotonNetwork.Destroy(this.gameObject);
			
		}
	}
	
	public virtual void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
	{		
		if(animation == null)
			return;
			
		if(weak_Animals == null)
			return;
		
		//포톤이 같다는 것은 WeakAnimal 본체
		if(stream.isWriting)
		{
			//현재 트랜스폼 정보 서버에 보낸다
			stream.SendNext(transform.position);
			stream.SendNext(transform.rotation);
			
			//애니매이션 종류
			stream.SendNext(animation.clip.name);
			
			//애니매이션 스피드
			stream.SendNext(animation[animation.clip.name].speed);
			
			
			//체력 정보를 보낸다
			stream.SendNext(weak_Animals.health);
			
		}else{
			
			//클라이언트 입장에서 서버 데이터 받기
			correctPlayerPos = (Vector3)stream.ReceiveNext();
			correctPlayerRot = (Quaternion)stream.ReceiveNext();
			
			object tmp_name1 = stream.ReceiveNext();
			object tmp_name2 = stream.ReceiveNext();

			//애니매이션 스피드
			animation[tmp_name1 as string].speed = (float)tmp_name2;

			//죽지 않았을 떄
			//피를 출력할 엣지를 잡는다.
			//업그레이드로 인해 애니매이션 중 안나오면서 체력이 깟임 버그가 있다
			//따라서 때려서 체력이 줄었을 때만 뿌리도록 한다
			//Set_Client의 true의 경우 버그가 있다
			
			//애니매이션의 부분적 구간적으로 실행시킨다
			animation.clip = animation.GetClip(tmp_name1 as string);
			
			//서버랑 animation.CrossFade하는 시점을 맞춤으로써, 이리 저리 움직이는 것을 막아준다.
			animation.CrossFade(tmp_name1 as string);
			
			float check_health = System.Convert.ToSingle(stream.ReceiveNext());
			
			//죽지 않았는데 뿌림 죽었을 떄, 뿌리눈으로 인해 카운터가 여러번 늘어난다
			if(first_flag && health > check_health)
				weak_Animals.Blood();
			
			health = check_health;
			
			//체력 정보 받기
			weak_Animals.health = (int)health;
			
			//이전 정보가 필요없으니... 다시 하지 않는다
			if(!first_flag)	
			{
				first_flag = true;
				transform.position = correctPlayerPos;
				transform.rotation = correctPlayerRot;
			}
		}
	}		
}
