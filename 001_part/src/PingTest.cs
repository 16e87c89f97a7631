using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class PingTest : MonoBehaviour
{
	public virtual void Start()
	{
		StartCoroutine(PingGoogle());
	}
	
	public virtual IEnumerator PingGoogle()
	{
		Ping googPing = new Ping("203.0.113.10");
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
