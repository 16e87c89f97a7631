/*
 * On the master client, the first trigger entry switches the object tagged Fantasy_AttackAnimal to
 * status 0 and, when BOSS_MODE is 1, spawns two CYCLOP_big scene objects at the first two respawn
 * points.
 */
using UnityEngine;

public class Hellhound_Boss_Cube : MonoBehaviour
{
		public Transform[] respawn_boss;
		/// <summary>
		/// Serialized below so that other clients' copies also read true and do not spawn the
		/// bosses again if they become master client.
		/// </summary>
		private bool start_flag = false;


		// Use this for initialization
		void Start ()
		{
		
		}
	
		// Update is called once per frame
	
		void Update ()
		{
	
				
		}
	
	
		void OnTriggerEnter (Collider other)
		{
				if (PhotonNetwork.isMasterClient && start_flag == false) {
						start_flag = true;
						GameObject hell_boss = GameObject.FindWithTag ("Fantasy_AttackAnimal");
						Debug.Log("hell_boss: " + hell_boss);
						if (hell_boss) {
								hell_boss.SendMessage ("Set_status", 0, SendMessageOptions.DontRequireReceiver);
						}
	
						int boss_mode_bool = PlayerPrefs.GetInt ("BOSS_MODE");

						if (boss_mode_bool == 1) {
                                // Scene objects belong to the room rather than to the master
                                // client, and respawn_boss needs at least two entries here.
                                PhotonNetwork.InstantiateSceneObject("Raid Monsters/CYCLOP_big", respawn_boss[0].position, respawn_boss[0].rotation, 0, null);
                                PhotonNetwork.InstantiateSceneObject("Raid Monsters/CYCLOP_big", respawn_boss[1].position, respawn_boss[1].rotation, 0, null);
						}
				}
		}

		void OnPhotonSerializeView (PhotonStream stream, PhotonMessageInfo info)
		{
				if (stream.isWriting) {
                        stream.SendNext(start_flag);
				} else {
                        start_flag = (bool)stream.ReceiveNext();
				}
		}
}
