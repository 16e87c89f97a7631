/*
 * Forwards each trigger hit on this spike to the shared FrostStakes handler.
 */
using UnityEngine;

public class FrostStake : MonoBehaviour {

	public FrostStakes _FrostStakes;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter (Collider other) {

		_FrostStakes.OnTriggerEnter (other);
	}
}
