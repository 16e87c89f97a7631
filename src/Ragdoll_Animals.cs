/*
 * Keeps a networked animal corpse in step across Photon clients and removes it. The owner counts
 * check_time while no hunter holds the corpse and, after destroy_time seconds, starts the dissolve
 * shaders; it then destroys the network object once any shader is nearly done.
 * OnPhotonSerializeView sends the pose, velocity, timer, hunter view ID and flags to other
 * clients, which smooth toward that pose. Hunter and destroy requests from a non-owner go by RPC
 * to the owner, or to the master client for scene objects, and a hunter attaches through its
 * HingeJoint.
 */
using UnityEngine;

[System.Serializable]
public class Ragdoll_Animals: MonoBehaviour {
	public float check_time;

	float destroy_time = 10;
	
	public GameObject hunter;
	int hunter_ID = -1;

	bool destroy_flag = false;
	bool destroy_flag_temp = false;
	public _ExtraShaders_Dissolve[] dissolve;

	private PhotonView _PhotonView;

	bool first_flag = false;

	Vector3 correctPlayerPos = Vector3.zero;
	Quaternion correctPlayerRot = Quaternion.identity;
	private bool isMaster = false;

	private object character_Info;

	public bool sound_flag = false;

	private bool destroy_completed_flag = false;

	public float velocity_magnitude = 2.0f;

    public virtual void Start (){
		_PhotonView = (PhotonView)GetComponent(typeof(PhotonView));

		Set_ExtraShaders_Dissolve( false );

		// The owner plays the sound and raises sound_flag, so its first serialized packet tells
		// the other clients to play it too.
		if( _PhotonView.isMine ){
			isMaster = true;
			sound_flag = true;
			if(audio)
				audio.Play();
		}

		// Raises the sleep threshold on the root and every child body, so slow-moving parts fall
		// asleep sooner.
		rigidbody.sleepVelocity = 1.0f;

		rigidbody.mass = 100;

		Component[] myTorsoObjects = gameObject.GetComponentsInChildren(typeof(Rigidbody));
        foreach(Rigidbody rb in myTorsoObjects){
            rb.sleepVelocity = 1.0f;
        }
	}


	
	public virtual void  Update (){
		if(destroy_completed_flag)
			return;

		if(destroy_flag){
			// Only the owner destroys, and only once the dissolve is nearly finished;
			// destroy_completed_flag stops repeat calls.
			if( Get_ExtraShaders_Dissolve() && _PhotonView.isMine){
				PhotonNetwork.Destroy( gameObject );
				destroy_completed_flag = true;
			}
		}
		else{
			if(hunter == null ){
				if( _PhotonView.isMine )
					check_time += Time.deltaTime;

				// Once released, the corpse goes back to the eatable Ragdoll layer.
				if( LayerMask.LayerToName( gameObject.layer ) == "Ragdoll_No_Eat"  )
					Set_GameObject_Layer( "Ragdoll" );
			}
			// Non-owners compare against the synced check_time, so they also start the dissolve
			// locally.
			if( check_time >= destroy_time )
				Start_Destroy();
		}
	

		if(_PhotonView.isMine){
			if(!isMaster)
				isMaster = true;
		}
		else if(first_flag && hunter == null )
			if( rigidbody.velocity.magnitude > velocity_magnitude ){
				// Non-owners correct toward the received pose only after the first packet, while
				// the corpse is free and moving faster than velocity_magnitude.
				transform.position = Vector3.Lerp(transform.position, correctPlayerPos,  Time.deltaTime * 5);
				transform.rotation = Quaternion.Lerp(transform.rotation, correctPlayerRot,  Time.deltaTime * 5);
			}
	}
	
	public virtual void  Start_Destroy (){
		Set_GameObject_Layer( "Ragdoll_No_Eat" );

		Set_ExtraShaders_Dissolve( true );

		destroy_flag = true;
	}

	public virtual bool  Get_ExtraShaders_Dissolve (){
		// No dissolve shaders counts as finished; otherwise any one shader at 0.9 or more is
		// enough.
		if( dissolve.Length == 0 )
			return true;

		for(int i=0; i<dissolve.Length; i++)
			if( dissolve[i].m_fTime >= 0.9f )
				return true;
		return false;
	}

	public virtual void  Set_ExtraShaders_Dissolve ( bool flag  ){
		for(int i=0; i<dissolve.Length; i++)
			if( dissolve[i] )
				dissolve[i].enabled = flag;
	}

	public virtual void  Set_Hunter ( GameObject _hunter  ){
		// The hunter's view ID is what travels over the network; the owner stores the object
		// directly and restarts the timer.
		hunter_ID = ( (PhotonView)_hunter.GetComponent (typeof(PhotonView)) ).viewID;
		if( _PhotonView.isMine ){
			hunter = _hunter;
			check_time = 0;
		}
		else if( _PhotonView.isSceneView )
			_PhotonView.RPC( "Net_Set_Hunter", PhotonTargets.MasterClient , hunter_ID );
		else
			_PhotonView.RPC( "Net_Set_Hunter", _PhotonView.owner , hunter_ID );
	}

	/// <summary>
	/// Run locally when owned; otherwise sent by RPC to the master client for scene objects, or to
	/// the owner for any other object.
	/// </summary>
	public virtual void  Set_Destroy (){
		if( _PhotonView.isMine )
			Net_Destroy();
		else if( _PhotonView.isSceneView )
			_PhotonView.RPC( "Net_Destroy", PhotonTargets.MasterClient );
		else
			_PhotonView.RPC( "Net_Destroy", _PhotonView.owner );
	}

	public virtual void  Reset_Hunter (){
		// -1 means no hunter; a non-owner forwards it so the owner detaches.
		hunter_ID = -1;
		if( _PhotonView.isMine )
			hunter = null;
		else if( _PhotonView.isSceneView )
			_PhotonView.RPC( "Net_Set_Hunter", PhotonTargets.MasterClient , hunter_ID );
		else
			_PhotonView.RPC( "Net_Set_Hunter", _PhotonView.owner , hunter_ID );
	}

	public virtual void  Send_Eat ( float _eat  ){
		if( _PhotonView.isSceneView )
			_PhotonView.RPC("Net_Set_Eat", PhotonTargets.MasterClient, _eat );
		else
			_PhotonView.RPC("Net_Set_Eat", _PhotonView.owner, _eat );
	}

	public virtual void  Set_Eat ( float _eat  ){
	}

	public virtual void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info){
        // The read order below must match this write order: position, rotation, velocity, timer,
        // hunter ID, sound flag, destroy flag.
        if(stream.isWriting){
			stream.SendNext ( transform.position );
			stream.SendNext ( transform.rotation );
			stream.SendNext ( rigidbody.velocity );
			stream.SendNext ( check_time );
			stream.SendNext ( hunter_ID );
			stream.SendNext ( sound_flag );
			stream.SendNext ( destroy_flag );
			// Cleared after sending, so only the owner's first packet carries the sound request.
			sound_flag = false;
        }
        else{
			correctPlayerPos = (Vector3 )stream.ReceiveNext();
			correctPlayerRot = (Quaternion )stream.ReceiveNext();

			Vector3 velocity = (Vector3)stream.ReceiveNext();
			// The received velocity is applied only while the corpse is free and above
			// velocity_magnitude.
			if( hunter == null )
				if( velocity.magnitude > velocity_magnitude )
					rigidbody.velocity = velocity;

			check_time = (float)stream.ReceiveNext();

			int _hunter_ID = (int)stream.ReceiveNext();
			sound_flag = (bool)stream.ReceiveNext();

			destroy_flag = (bool)stream.ReceiveNext();

			// A changed hunter ID attaches or detaches the hinge through Set_Hunter.
			if( hunter_ID != _hunter_ID ){
				hunter_ID = _hunter_ID;

				Set_Hunter();
			}

			// The first packet snaps the pose directly instead of smoothing toward it.
			if( first_flag == false ){
				first_flag = true;
				transform.position = correctPlayerPos;
				transform.rotation = correctPlayerRot;

				if( sound_flag )
					if(audio)
						audio.Play();
			}

			// Reacts only to a change, so the dissolve starts once.
			if( destroy_flag != destroy_flag_temp ){
				destroy_flag_temp = destroy_flag;
				Set_GameObject_Layer( "Ragdoll_No_Eat" );

				Set_ExtraShaders_Dissolve( true );
			}
		}
	}

	public virtual void  Set_Hunter (){
		// Detaching clears the hunter's hinge and returns the corpse to the eatable layer.
		if( hunter_ID == -1 ){
			if( hunter ){
				HingeJoint _HingeJoint = (HingeJoint)hunter.GetComponentInChildren (typeof(HingeJoint));
				_HingeJoint.connectedBody = null;

				hunter = null;

				Set_GameObject_Layer( "Ragdoll" );
			}
		}
		else{
			// If no object on this client has that view ID, nothing attaches.
			hunter = Find_Player( hunter_ID );

			if( hunter == null )
				return;

			CatchPoint _CatchPoint = (CatchPoint)gameObject.GetComponentInChildren(typeof(CatchPoint));

			Set_GameObject_Layer( "Ragdoll_No_Eat" );

			// The hunter's first child HingeJoint is joined to the body of this corpse's
			// CatchPoint.
			HingeJoint _HingeJoint = (HingeJoint)hunter.GetComponentInChildren (typeof(HingeJoint));
			_HingeJoint.connectedBody = (Rigidbody)_CatchPoint.gameObject.GetComponent (typeof(Rigidbody));
		}
	}

	public virtual GameObject  Find_Player ( int _hunter_ID  ){
		PhotonView _GameObject = PhotonView.Find( _hunter_ID );

		return ( _GameObject != null )? _GameObject.gameObject : null;
	}

	public virtual void  Set_GameObject_Layer ( string name  ){
		Component[] myTorsoObjects = gameObject.GetComponentsInChildren(typeof(Rigidbody));
		foreach(Rigidbody rb in myTorsoObjects){
			rb.gameObject.layer = LayerMask.NameToLayer(name);
		}
	}

	[PunRPC]
	public virtual void  Net_Set_Hunter ( int _hunter_ID  ){
		Debug.Log ( "hunter=========================" + _hunter_ID );

		hunter_ID = _hunter_ID;
		
		check_time = 0;

		Set_Hunter ();
	}

	[PunRPC]
	public virtual void  Net_Set_Eat ( float _eat  ){
		Set_Eat( _eat );
	}

	[PunRPC]
	public virtual void  Net_Destroy (){
		Debug.Log ( "Net_Destroy==============" );
		Start_Destroy();
	}
}
