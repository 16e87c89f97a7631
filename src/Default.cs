/*
 * At start, asks any Move_Scene handler on this object to load the main scene.
 */
using UnityEngine;

public class Default : MonoBehaviour {

	// Use this for initialization
	void Start () {
		this.gameObject.SendMessage("Move_Scene", "Life Of Black Tiger Scene Main2", SendMessageOptions.DontRequireReceiver);
	}
	
	// Update is called once per frame
	void Update () {

	}
}
