using UnityEngine;

public partial class PingTest {
	// Update is called once per frame
	void Update () 
	{
	}
}
