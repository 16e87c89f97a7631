/*
 * On the owning client only, pushes the first Rigidbody found on this object or its children once,
 * with a force built from the object's local up and forward axes.
 */
using UnityEngine;

[System.Serializable]
public class Ragdoll_AddForce : MonoBehaviour {
	public bool fish_flag;

	private PhotonView _PhotonView;

    public virtual void  Start (){
		_PhotonView = (PhotonView)GetComponent(typeof(PhotonView));
		if(_PhotonView.isMine)
			AddForce();
	}
	
	public virtual void  AddForce (){
		Vector3 v = Vector3.zero;
		int random = Random.Range(0,3);
		if(fish_flag)
			random = 3;
		random = 1;
		if(random == 0)
			v = transform.TransformDirection (Vector3.forward) * -8000;
		else if(random == 1)
			v = transform.TransformDirection (Vector3.up) * 5000 + transform.TransformDirection (Vector3.forward) * 5000;
		else
			v = transform.TransformDirection (Vector3.up) * 5000;
		// Nothing is pushed if no Rigidbody is found.
		Rigidbody _rigidbody = (Rigidbody)GetComponentInChildren(typeof(Rigidbody));
		if(_rigidbody)
			_rigidbody.AddForce(v);
	}
}
