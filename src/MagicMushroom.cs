using UnityEngine;

public class MagicMushroom : MonoBehaviour {
	public GameObject searchObj;
	public float time_delay = 3f;
	
	float time_enter = 0;

	NewInfo info;

	bool enter_flag = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other) {
		Debug.Log(other.tag);
	}
}
