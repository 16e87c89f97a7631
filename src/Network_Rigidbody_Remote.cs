/*
 * Smooths the movement of a networked rigidbody on the clients that do not own it. The owner
 * streams position and velocity; the other clients make the body kinematic and, each frame, move
 * it from where it stood at the last update toward a position predicted from the time between
 * updates.
 */
using UnityEngine;

public class Network_Rigidbody_Remote : MonoBehaviour
{
	float lastSynchronizationTime = 0f;
	float syncDelay = 0f;
	float syncTime = 0f;
	Vector3 syncStartPosition = Vector3.zero;
	Vector3 syncEndPosition = Vector3.zero;
	private PhotonView _PhotonView;
	
	// Use this for initialization
	void Start ()
	{
		_PhotonView = GetComponent<PhotonView> ();
		
		if (!_PhotonView.isMine) {
			rigidbody.isKinematic = true;
			// Starting both ends at the current position keeps the body in place until the first
			// update arrives.
			syncStartPosition = syncEndPosition = rigidbody.position;
		}
	}

	void Update ()
	{
		if (!_PhotonView.isMine) {
			SyncedMovement ();
		}
	}

	void SyncedMovement ()
	{
		syncTime += Time.deltaTime;
		rigidbody.position = Vector3.Lerp (syncStartPosition, syncEndPosition, syncTime / syncDelay);
	}

	void OnPhotonSerializeView (PhotonStream stream, PhotonMessageInfo info)
	{
		if (stream.isWriting) {
			Debug.Log ("isWriting===================================");
			stream.SendNext (rigidbody.position);
			stream.SendNext (rigidbody.velocity);
		} else {
			Debug.Log ("===================================");
			Vector3 syncPosition = (Vector3)stream.ReceiveNext ();
			Vector3 syncVelocity = (Vector3)stream.ReceiveNext ();
			syncTime = 0f;
			syncDelay = Time.time - lastSynchronizationTime;
			lastSynchronizationTime = Time.time;
			// For example, a received position of (0,0,0) with velocity (2,0,0), 0.1 s after the
			// previous update, gives a target of (0.2,0,0).
			syncEndPosition = syncPosition + syncVelocity * syncDelay;
			syncStartPosition = rigidbody.position;
		}
	}
}
