/*
 * Spawns the Photon prefab named load_object_name at this object's position and rotation, in group
 * 0. It is spawned as a room-owned scene object when Create_Scene_flag is set, or as an object
 * owned by the calling client otherwise.
 */
using UnityEngine;

public class LoadSceneObject : MonoBehaviour {
	
	public string load_object_name;
	public bool Create_Scene_flag = true;
	
	public void Create_SceneObject () {
		Debug.Log("Create_SceneObject======================================");
		if(Create_Scene_flag) {
			PhotonNetwork.InstantiateSceneObject(load_object_name,
												this.transform.position,
												this.transform.rotation,
												0,
	                                            null);
		}
		else {
			PhotonNetwork.Instantiate(load_object_name,
									  this.transform.position,
										this.transform.rotation,
											0);
		}
	}
}
