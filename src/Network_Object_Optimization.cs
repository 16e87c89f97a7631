/*
 * Strips the network copies of player objects that this client does not own, removing their
 * CharacterController and this component immediately.
 */
using UnityEngine;

public class Network_Object_Optimization : MonoBehaviour
{
	private static PhotonView ScenePhotonView;
	
	// Use this for initialization
	void Start ()
	{
		ScenePhotonView = GetComponent<PhotonView> ();
	
		if (!ScenePhotonView.isMine) {
			if (GetComponent<CharacterController> ()) {
				DestroyImmediate (GetComponent<CharacterController> ());
			}
			
			DestroyImmediate (this);
		}
	}
}
