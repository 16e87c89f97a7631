using UnityEngine;

public class Particle_Destroy : MonoBehaviour
{
	PhotonView _PhotonView;

	// Use this for initialization
	void Start ()
	{
		_PhotonView = GetComponent<PhotonView> ();
	}

	// Update is called once per frame
	void Update ()
	{
		if (_PhotonView.isMine && (particleSystem.isPlaying == false)) {
			PhotonNetwork.Destroy (gameObject);
		}
	}
}
