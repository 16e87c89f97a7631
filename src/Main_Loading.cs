using UnityEngine;
using System.Collections;

public class Main_Loading : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine(Move_Main());
	}
	
	IEnumerator Move_Main () {
		yield return new WaitForSeconds(5f);
		gameObject.SendMessage("Move_Scene", "WolfOnline_Main", SendMessageOptions.DontRequireReceiver);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
