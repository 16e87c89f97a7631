/*
 * Starts a coroutine that pings ping_address, yielding one frame at a time until the ping
 * finishes, then logs the measured time; Start also logs a formatted number.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public partial class PingTest : MonoBehaviour
{
	public string ping_address = "203.0.113.10";

	public virtual void Start()
	{
		float f = 10.111f;
		Debug.Log(string.Format("{0:0.##}", 123.4567));
		StartCoroutine(PingGoogle());
	}
	
	public virtual IEnumerator PingGoogle()
	{
		Ping googPing = new Ping(ping_address);
		while (!googPing.isDone)
		{
			yield return null;
		}
		Debug.Log(googPing.time);
	}
	
	public virtual void Main()
	{
	}
}
