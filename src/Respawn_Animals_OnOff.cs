/*
 * Turns a disabled Respawn_Animals spawner on the same object back on once no fantasy animals
 * remain, checking after each minute it spends switched off.
 */
using UnityEngine;

public class Respawn_Animals_OnOff : MonoBehaviour {

    private Respawn_Animals _Respawn_Animals;
    private float check_time = 0;
    
    private PhotonView _PhotonView;    
    
    // Use this for initialization
    void Start () { 
        _Respawn_Animals = GetComponent<Respawn_Animals>();
        _PhotonView = GetComponent<PhotonView>();
    }
    
    
    private void Set_Respawn_Animals(bool flag)
    {
        _Respawn_Animals.enabled = flag;
    }
     
    void FixedUpdate () {
        if(!_Respawn_Animals.enabled)
        {
            // In FixedUpdate, Time.deltaTime returns the fixed step, so this counts game time only
            // while the spawner is off.
            check_time += Time.deltaTime;
            if(check_time >= 60.0f)
            {
                check_time = 0;
                if(_Respawn_Animals.Get_Count_Fantasy_Animals() == 0) 
                {
                    _Respawn_Animals.enabled = true;    
                }
            }
        }
    }
}
