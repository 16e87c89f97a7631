/*
 * Runs a networked ragdoll's respawn countdown. On the owning client, Start sets the delay from
 * the stored death count and shows a countdown label. Update counts down, then enables the
 * dissolve components, and once any of them reports m_fTime of 0.9 or more it destroys the ragdoll
 * over Photon, asks Master_Join to create a player and turns off the camera's grayscale effect.
 * Remote copies are renamed and otherwise left idle.
 */
using UnityEngine;

public class Ragdoll_Network : MonoBehaviour
{

    private _ExtraShaders_Dissolve[] dissolve;

    private float time_destroy_start; 
    public float time_destroy_max = 3;
    private bool destroy_flag = false; 
    private bool create_flag = false; 
    
    private PhotonView ScenePhotonView_Ragdoll;
    
    //===========destroy 정보===========
     private UILabel label_count;
     
     void Start()
     {  
        // Loads the 21 key strings into EncryptedPlayerPrefs before the GetInt call below reads
        // PLAYER_DEATH.
        EncryptedPlayerPrefs.keys = new string[ 21 ];
        EncryptedPlayerPrefs.keys[ 0 ] = "KEY_PLACEHOLDER_0"; 
        EncryptedPlayerPrefs.keys[ 1 ] = "KEY_PLACEHOLDER_1";
        EncryptedPlayerPrefs.keys[ 2 ] = "KEY_PLACEHOLDER_2";
        EncryptedPlayerPrefs.keys[ 3 ] = "KEY_PLACEHOLDER_3";
        EncryptedPlayerPrefs.keys[ 4 ] = "KEY_PLACEHOLDER_4";
        EncryptedPlayerPrefs.keys[ 5 ] = "KEY_PLACEHOLDER_5"; 
        EncryptedPlayerPrefs.keys[ 6 ] = "KEY_PLACEHOLDER_6";
        EncryptedPlayerPrefs.keys[ 7 ] = "KEY_PLACEHOLDER_7";
        EncryptedPlayerPrefs.keys[ 8 ] = "KEY_PLACEHOLDER_8";
        EncryptedPlayerPrefs.keys[ 9 ] = "KEY_PLACEHOLDER_9";
        EncryptedPlayerPrefs.keys[ 10 ] = "KEY_PLACEHOLDER_10";
        EncryptedPlayerPrefs.keys[ 11 ] = "KEY_PLACEHOLDER_11";
        EncryptedPlayerPrefs.keys[ 12 ] = "KEY_PLACEHOLDER_12";
        EncryptedPlayerPrefs.keys[ 13 ] = "KEY_PLACEHOLDER_13";
        EncryptedPlayerPrefs.keys[ 14 ] = "KEY_PLACEHOLDER_14";
        EncryptedPlayerPrefs.keys[ 15 ] = "KEY_PLACEHOLDER_15";
        EncryptedPlayerPrefs.keys[ 16 ] = "KEY_PLACEHOLDER_16";
        EncryptedPlayerPrefs.keys[ 17 ] = "KEY_PLACEHOLDER_17";
        EncryptedPlayerPrefs.keys[ 18 ] = "KEY_PLACEHOLDER_18";
        EncryptedPlayerPrefs.keys[ 19 ] = "KEY_PLACEHOLDER_19";
        EncryptedPlayerPrefs.keys[ 20 ] = "KEY_PLACEHOLDER_20";
        
        // The dissolve components start disabled and are switched on only when the countdown ends.
        dissolve = GetComponentsInChildren<_ExtraShaders_Dissolve>();
        Set_ExtraShaders_Dissolve(false);
        
        ScenePhotonView_Ragdoll = gameObject.GetComponent<PhotonView>();
        
        // Moves the root and every child that has a Rigidbody to the Ragdoll_No_Eat layer.
        gameObject.layer = LayerMask.NameToLayer("Ragdoll_No_Eat");
        Rigidbody[] parts = gameObject.GetComponentsInChildren<Rigidbody>();
        foreach (Rigidbody part in parts)
        {
            part.gameObject.layer = LayerMask.NameToLayer("Ragdoll_No_Eat");
        }
        
        // Only the owner tags the ragdoll as Player, and Update checks that tag before counting
        // down and before destroying.
        if(ScenePhotonView_Ragdoll.isMine)
        {
            gameObject.tag = "Player";
            
            label_count = GameObject.Find("Label Count").GetComponent<UILabel>();
            label_count.enabled = true;
            
            time_destroy_start = Time.time;
            // The delay is three seconds plus five per recorded death, capped at 60: 2 deaths give
            // 13, and 12 deaths give 63, which is cut to 60.
            time_destroy_max = 3 + EncryptedPlayerPrefs.GetInt("PLAYER_DEATH") * 5;
            if(time_destroy_max > 60)
            {
                time_destroy_max = 60;
            }
        }
        else
        {
            gameObject.name += "_Remote";
        }
     }
     
     void Update()
     {
        if(!ScenePhotonView_Ragdoll.isMine)
            return;
        
        // create_flag stays set after the destroy, so the respawn request is sent only once.
        if(create_flag)
            return;
        
        if(destroy_flag)
        {
            // The destroy waits until a dissolve component has run far enough, not just until the
            // timer ends.
            if(Get_ExtraShaders_Dissolve() && gameObject.tag == "Player")
            {
                create_flag = true;
                PhotonNetwork.Destroy(gameObject);
                
                Master_Join master_join = GameObject.Find("Master_Join").GetComponent<Master_Join>();
                master_join.SendMessage("Create_Player");
                
                Camera.main.GetComponent<GrayscaleEffect>().enabled = false;
            }
        }
        else if(gameObject.tag == "Player")
        {
            float time_left = time_destroy_start + time_destroy_max - Time.time;
            // The cast truncates, so 4.7 seconds left shows as 4.
            label_count.text = "Respawn: " + (int)time_left;
            
            if(Time.time >= time_destroy_start + time_destroy_max)
            {
                Set_ExtraShaders_Dissolve(true);
                destroy_flag = true;
                label_count.enabled = false;
            }
        }
     }
     
     private void Set_ExtraShaders_Dissolve(bool flag)
     {
        for(int i = 0; i < dissolve.Length; i++)
        {
            dissolve[i].enabled = flag;
        }
     }
     
     private bool Get_ExtraShaders_Dissolve()
     {
        for(int i = 0; i < dissolve.Length; i++)
        {
            // Returns true as soon as any one component reaches 0.9; with no dissolve components
            // it returns false.
            if(dissolve[i].m_fTime >= 0.9)
                return true;
        }
        return false;
     }
}
