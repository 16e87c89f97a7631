/*
 * Spawns a local copy of one animal prefab at this object's position. It respawns it once the
 * previous copy is destroyed and a delay since the last spawn has passed, within a count limit,
 * and stops when NewInfo reports the game has ended.
 */
using UnityEngine;

public class Respawn_Animal : MonoBehaviour 
{
	public GameObject animal;
	
	public float create_distance = 30.0f;
	public float create_time_delay = 18.0f;
	
	public bool create_flag;
	
	/// <summary>
	/// 99 means unlimited; any other value caps total spawns. A value of 1 also destroys this
	/// spawner right after its one spawn.
	/// </summary>
	public int create_count_max = 99;
	
	///////////////////////////////////////////
	private GameObject _animal;
	private float create_time = 0.0f;
	private int create_Count = 0;
	
	// Info...
	NewInfo info;

	void Start () 
	{
		GameObject _Info = GameObject.FindGameObjectWithTag("Info");
		if(_Info)
			info = _Info.GetComponent<NewInfo>();

		if(create_flag)
			Create();
	}
	
	void Update () 
	{
		if(create_flag == false)
			return;

		if(_animal)
			return;
		
		// The delay counts from the last spawn, not the death. With delay 18 and a spawn at 5 s, a
		// kill at 12 s brings the next spawn at 23 s.
		if(Time.time < create_time + create_time_delay)
			return;
		
		if(create_Count >= create_count_max && create_count_max != 99)
			return;

		if(info.game_end_flag)
			return;
		
		Create();
	}
	
	/////////////////////////////////////////////
	void Create()
	{
		_animal = Instantiate ( animal, transform.position, transform.rotation) as GameObject;

		create_time = Time.time;
		create_Count ++;

		if( info.purpose_number == 23 )
		{
			info.SendMessage("Search_Target_Animal2", "Beast_Wolf Attack Follow(Clone)", SendMessageOptions.DontRequireReceiver);
			info.SendMessage("Search_Target_Animal2", "Beast_Wolf Attack Seek(Clone)", SendMessageOptions.DontRequireReceiver);
			info.SendMessage("Search_Target_Animal2", "Beast_Wolf_Boss(Clone)", SendMessageOptions.DontRequireReceiver);
		}

		if(create_count_max == 1)
			Destroy(gameObject);
	}
	
	public void Set_Create(bool flag)
	{
		create_flag = flag;
	}
	
	void SetTarget()
	{

	}
}
