/*
 * Lets the local wolf pull distant OurWolf-tagged pack members to its own position. A GUI button
 * runs Search_Family, which sends an RPC to the owner of each far enough member. On the owner's
 * side, Net_Call_ON moves that wolf and asks its other components to reset their position state.
 */
using UnityEngine;

public class Call_Same_Family : MonoBehaviour {

	PhotonView _PhotonView;

	public float call_distance_min = 10;
	
	void Start () {
		_PhotonView = GetComponent <PhotonView> ();

		// Copies not owned here drop this component, so only the owner draws the button and
		// receives the RPC.
		if (!_PhotonView.isMine) {
			
			DestroyImmediate (this);
		}
	}

	void Call_ON () {

		Search_Family ();
	}

	void Search_Family () {

		GameObject[] Os = GameObject.FindGameObjectsWithTag ("OurWolf");

		Debug.Log ("Search_Family========================================== " + Os.Length);

		for (int i = 0; i < Os.Length; i++) {

			Vector3 dir_get = Os[i].transform.position - transform.position;
			
			// Members closer than call_distance_min (10 by default) are skipped. If this object is
			// itself tagged, it sits at distance zero and is skipped too.
			if (dir_get.magnitude >= call_distance_min) {

				Debug.Log ("Call Famillies==========================================");

				PhotonView _PhotonView = Os[i].GetComponent <PhotonView> ();

				// The RPC goes only to the owner, whose copy is the one that still has this
				// component.
				_PhotonView.RPC ("Net_Call_ON", _PhotonView.owner, transform.position);
			}
		}
	}

	void OnGUI () {
		
		if (GUI.Button (new Rect (100, 100, 100, 100), "Call ON")) {

			Call_ON ();
		}
	}

	[PunRPC]
	
	void Net_Call_ON (Vector3 call_position) {

		Debug.Log ("======================Net_Call_ON: " + call_position);

		transform.position = call_position;

		// Set_Position_Reset is optional: with no receiver, nothing fails.
		SendMessage ("Set_Position_Reset", true, SendMessageOptions.DontRequireReceiver);
	}
}
