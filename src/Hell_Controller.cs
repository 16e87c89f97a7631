/*
 * Runs a wave-based hellhound encounter on the master client and mirrors its progress to other
 * clients. Once enough players have joined, Update releases queued hellhounds one at a time, and
 * Check_Hellhound, once per second, queues the next wave whenever no EnemyWolf-tagged object
 * remains. A hellhound is released by retagging a pre-placed object, so the EnemyWolf count also
 * counts the live wave members.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class Hell_Controller : MonoBehaviour
{
	public int state;
	
	public float check_time;

	private float create_time;

	public int play_player_count;

	public int create_state;

	public int create_count;

	private float hellhound_check_time;
	public GameObject respawn_hellhound;

	public Hell_Controller()
	{
		create_time = 1f;
		play_player_count = 5;
	}
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		if (!PhotonNetwork.isMasterClient)
		{
			return;
		}
		check_time += Time.deltaTime;
		hellhound_check_time += Time.deltaTime;
		if (state == 0)
		{
			// State 1 begins once the room holds play_player_count players, 5 by default.
			if (PhotonNetwork.room.playerCount >= play_player_count)
			{
				check_time = 0;
				state = 1;
			}
		}
		else if (state == 1)
		{
			// Releases one hellhound per create_time seconds until create_count reaches zero; from
			// wave 3 create_time is 0, so one is released each frame.
			if (create_count > 0 && !(check_time < create_time))
			{
				check_time = 0;
				Create_Hellhound();
				create_count -= 1;
			}
			Check_Hellhound();
		}
	}
	
	public virtual void Create_Hellhound_Boss()
	{
		GameObject boss = GameObject.FindWithTag("Fantasy_AttackAnimal");
		if (boss)
		{
			boss.tag = "EnemyWolf";
			Attack_Animals_Hellhound_Boss attack_Animals_Hellhound_Boss = (Attack_Animals_Hellhound_Boss)boss.GetComponent(typeof(Attack_Animals_Hellhound_Boss));
			attack_Animals_Hellhound_Boss.status = 0;
		}
	}
	
	public virtual void Create_Hellhound()
	{
		// Retagging to EnemyWolf takes it out of the AttackAnimal search, so the next call finds
		// another one, and makes Check_Hellhound count it.
		GameObject hellhound = GameObject.FindWithTag("AttackAnimal");
		if (hellhound)
		{
			hellhound.tag = "EnemyWolf";
			Attack_Animals_Hellhound attack_Animals_Hellhound = (Attack_Animals_Hellhound)hellhound.GetComponent(typeof(Attack_Animals_Hellhound));
			if (attack_Animals_Hellhound)
			{
				attack_Animals_Hellhound.start_flag = true;
			}
		}
	}
	
	public virtual void Create_Hellhound_All()
	{
		respawn_hellhound.BroadcastMessage("Create_SceneObject", SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
	{
		// Reads must follow the write order exactly; create_time and hellhound_check_time are not
		// sent.
		if (stream.isWriting)
		{
			stream.SendNext(state);
			stream.SendNext(check_time);
			stream.SendNext(create_state);
			stream.SendNext(create_count);
		}
		else
		{
			state = RuntimeServices.UnboxInt32(stream.ReceiveNext());
			check_time = RuntimeServices.UnboxSingle(stream.ReceiveNext());
			create_state = RuntimeServices.UnboxInt32(stream.ReceiveNext());
			create_count = RuntimeServices.UnboxInt32(stream.ReceiveNext());
		}
	}
	
	public virtual Attack_Animals_Hellhound Get_Animal(string _tag)
	{
		return (Attack_Animals_Hellhound)GameObject.FindWithTag(_tag).GetComponent(typeof(Attack_Animals_Hellhound));
	}

	public virtual int Get_Animals_Count(string _tag)
	{
		return GameObject.FindGameObjectsWithTag(_tag).Length;
	}

	public virtual void Check_Hellhound()
	{
		if (!(hellhound_check_time < 1f))
		{
			hellhound_check_time = 0;
			int count = Get_Animals_Count("EnemyWolf");
			// With no EnemyWolf left, the next wave is set up: step 0 queues none, 1 queues 3, 2
			// queues 6, 3 broadcasts Create_SceneObject and queues 10 with no delay, and 4 wakes
			// the boss and sets state 99, which Update ignores.
			if (count <= 0)
			{
				if (create_state == 0)
				{
				}
				else if (create_state == 1)
				{
					create_count = 3;
				}
				else if (create_state == 2)
				{
					create_count = 6;
				}
				else if (create_state == 3)
				{
					Create_Hellhound_All();
					create_count = 10;
					create_time = 0;
				}
				else if (create_state == 4)
				{
					Create_Hellhound_Boss();
					state = 99;
				}
				create_state += 1;
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
