/*
 * Trigger zone that sends the local player's character back to init_transform when it enters,
 * unless the character's root is on the Player_1 layer.
 */
using UnityEngine;

public class SnowWolf_SafeArea : MonoBehaviour {

        public Transform init_transform;
    
      
    // Use this for initialization
    void Start () {
    }    
    
    void Update () {
    }
    
    void OnTriggerEnter(Collider other)
    {   
        if(other.transform.root.tag == "Player")
        {
            PhotonView hunter_PhotonView = other.transform.root.gameObject.GetComponent<PhotonView>();                 
            // Only the client that owns the character moves it, and the root must carry a
            // PhotonView.
            if(hunter_PhotonView.isMine) 
            {     
                Debug.Log("=====================" + other.transform.root.gameObject.layer.Equals(LayerMask.NameToLayer("Player_1")));
                
                if(!other.transform.root.gameObject.layer.Equals(LayerMask.NameToLayer("Player_1")))
                {
                    other.transform.root.gameObject.transform.position = init_transform.position;
                }
            }
        }
    }
}
