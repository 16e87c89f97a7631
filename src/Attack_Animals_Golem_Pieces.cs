/*
 * Merges a group of networked golem pieces into a golem. Update adds frame time to check_time and
 * plays the current state's clip on every client. Only the master client watches for players and
 * finishes the merge. Set_monster_States zeroes check_time, so clips and the merge delay are timed
 * from the last state change. OnPhotonSerializeView sends the state from the writing side, and
 * receiving clients apply it the same way.
 */
using UnityEngine;

// 골렘 조각: 플레이어가 다가오면 골렘으로 합쳐지고(IntoGolem), 골렘이 죽으면 조각으로 흩어진다(IntoPices).
[System.Serializable]
public class Attack_Animals_Golem_Pieces : MonoBehaviour
{
	public Monster_States_Golem_Pieces	monster_States;
	public AnimationClip				intoGolemAnimation;
	public AnimationClip				intoPicesAnimation;
	public float						wake_Distance	= 10;
	public float						check_time;
	
	void Update()
	{
		check_time	+= Time.deltaTime;
		
		if(monster_States == Monster_States_Golem_Pieces.IntoGolem)		Set_Animation(intoGolemAnimation);
		else if(monster_States == Monster_States_Golem_Pieces.IntoPices)	Set_Animation(intoPicesAnimation);
		
		// Animation runs on every client. Past this line, only the master client changes state or
		// destroys the pieces.
		if(!PhotonNetwork.isMasterClient)		return;
		
		if(monster_States == Monster_States_Golem_Pieces.Idle)			Check_Players();
		else if(monster_States == Monster_States_Golem_Pieces.IntoGolem)	Into_Golem();
	} // Update.
	
	// 가까이 온 플레이어가 있으면 골렘으로 합쳐지기 시작한다.
	public virtual void Check_Players()
	{
		foreach(GameObject user_info in Player_Info.users_info)
		{
			if(user_info == null)		continue;
			if((user_info.transform.position - transform.position).magnitude <= wake_Distance)
			{
				Set_monster_States(Monster_States_Golem_Pieces.IntoGolem);
				return;
			}
		}
	} // Check_Players.
	
	// 합쳐지는 애니메이션이 끝나면 컨트롤러가 골렘을 만들고 조각은 사라진다.
	public virtual void Into_Golem()
	{
		// check_time restarts at each state change, so with a 2 s clip the golem is made 2 s after
		// IntoGolem was set.
		if(check_time < intoGolemAnimation.length)		return;
		
		Attack_Animals_Golem_Controller controller	= FindObjectOfType(typeof(Attack_Animals_Golem_Controller)) as Attack_Animals_Golem_Controller;
		if(controller != null)	controller.Create_Golem(transform);
		PhotonNetwork.Destroy(this.gameObject);
	} // Into_Golem.
	
	public void Set_monster_States(Monster_States_Golem_Pieces _monster_States)
	{
		monster_States	= _monster_States;
		check_time		= 0;
	} // Set_monster_States.
	
	void Set_Animation(AnimationClip animation_clip)
	{
		// Starts a clip once per state. It is skipped while the clip is playing or once check_time
		// passes its length, so ClampForever holds the last frame instead of replaying it.
		if(animation.IsPlaying(animation_clip.name) || check_time > animation_clip.length)		return;
		animation[animation_clip.name].wrapMode	= WrapMode.ClampForever;
		animation.clip	= animation_clip;
		animation.Play(animation_clip.name);
	} // Set_Animation.
	
	public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
	{
		if(stream.isWriting)	stream.SendNext(monster_States);
		else
		{
			Monster_States_Golem_Pieces _monster_States	= (Monster_States_Golem_Pieces)stream.ReceiveNext();
			// Only a changed state is applied, so repeated updates carrying the same state do not
			// keep zeroing check_time.
			if(_monster_States != monster_States)		Set_monster_States(_monster_States);
		}
	}
}
