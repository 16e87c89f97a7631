/*
 * Gives a networked effect a five-second life: only the owning client waits, then destroys it
 * through PhotonNetwork, which removes it on every client.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Call_Receiver_Effect : MonoBehaviour
{
	private PhotonView _PhotonView;

	public virtual IEnumerator Start()
	{
		_PhotonView = (PhotonView)GetComponent(typeof(PhotonView));
		if (_PhotonView.isMine)
		{
			yield return new WaitForSeconds(5f);
			PhotonNetwork.Destroy(gameObject);
		}
	}
	
	public virtual void Main()
	{
	}
}
