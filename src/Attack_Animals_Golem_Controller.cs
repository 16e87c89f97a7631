/*
 * Spawns and swaps the boss's networked scene objects from prefabs under Raid Monsters, acting
 * only on the master client. Setting the state to Create_Golem_Pieces spawns the pieces once and
 * parks the state in Wait. Destroy_Golem, called by a dying golem, spawns pieces at its position
 * and tells them to enter IntoPices. The state is synced to other clients through Photon
 * serialization.
 */
using UnityEngine;

[System.Serializable]
public class Attack_Animals_Golem_Controller : MonoBehaviour
{
	// ###############################################################################
	// 몬스터 정보.
	// ###############################################################################
	public GameObject						Golem;
	public GameObject						Golem_Pieces;
	public Monster_States_Golem_Controller	monster_States;
	
	// ###############################################################################
	// 기본 Script관련 함수들.
	// ###############################################################################
	void Start()
	{
		
	} // Start.
	
	void Update()
	{
		// Other clients only mirror the synced state and never spawn.
		if(!PhotonNetwork.isMasterClient)		return;
		Check_State();
	} // Update.
	
	public virtual void Check_State()
	{
		if(monster_States == Monster_States_Golem_Controller.Create_Golem_Pieces)			Create_Golem_Pieces(transform);
		else if(monster_States == Monster_States_Golem_Controller.Create_Golem)				return;
		else if(monster_States == Monster_States_Golem_Controller.Destroy_Golem)			return;
	} // Check_State
	
	// 골렘 생성.
	public virtual void Create_Golem_Pieces(Transform _transform)
	{
		// Switching to Wait first keeps the next Update from spawning again.
		monster_States	= Monster_States_Golem_Controller.Wait;
		
		PhotonNetwork.InstantiateSceneObject(
			"Raid Monsters/"+Golem_Pieces.name, 
			_transform.position,
			_transform.rotation, 0, null);
	} // 골렘 생성.
	public virtual void Create_Golem(Transform _transform)
	{
		monster_States	= Monster_States_Golem_Controller.Create_Golem;
		
		PhotonNetwork.InstantiateSceneObject(
			"Raid Monsters/"+Golem.name, 
			_transform.position,
			_transform.rotation, 0, null);
	} // 골렘 생성.

	// 골렘 파괴.
	public virtual void Destroy_Golem(Transform _transform)
	{
		monster_States	= Monster_States_Golem_Controller.Wait;
		GameObject monster	= PhotonNetwork.InstantiateSceneObject(
			"Raid Monsters/"+Golem_Pieces.name, 
			_transform.position,
			_transform.rotation, 0, null);

		if(monster	)	monster.SendMessage("Set_monster_States", Monster_States_Golem_Pieces.IntoPices, SendMessageOptions.DontRequireReceiver);
	} // 골렘 파괴
	
	public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
	{
		if(stream.isWriting)
		{
			// The owner writes the state on each serialization, and other clients overwrite theirs
			// with it.
			stream.SendNext(monster_States);
		}
		else
		{
			monster_States	= (Monster_States_Golem_Controller)stream.ReceiveNext();
		}
	}
}
