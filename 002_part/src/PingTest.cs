using UnityEngine;

public class PingTest : MonoBehaviour {
	// Update is called once per frame
	void Update () 
	{
	}
	
	void Start()
	{
		float f = 10.111f;
		Debug.Log(string.Format("{0:0.##}", 123.4567));
	}
}
