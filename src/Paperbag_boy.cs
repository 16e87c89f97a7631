/*
 * The master client counts time up to destroy_time and then destroys this networked object, while
 * check_time is streamed from the writing client to the other clients.
 */
using UnityEngine;

public class Paperbag_boy : MonoBehaviour
{
	public float destroy_time = 180f;
	public float check_time = 0;

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
		if (PhotonNetwork.isMasterClient) {
			check_time += Time.deltaTime;
			if (check_time >= destroy_time) {
				PhotonNetwork.Destroy (gameObject);
			}
		}
	}

	void OnPhotonSerializeView (PhotonStream stream, PhotonMessageInfo info)
	{
		if (stream.isWriting) {
			stream.SendNext (check_time);
		} else {
			check_time = (float)stream.ReceiveNext ();
		}
	}

}
