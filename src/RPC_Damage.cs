/*
 * Carries damage between networked objects and turns kills into saved experience, points and
 * grades for the local character. Send_Damage routes a Net_Damage RPC to the master client or to
 * the owner of the struck object, which records the dealer in hunter and hunter_viewID. When that
 * object dies, Last_Damage, Death_Boss or Last_Damage_Boss read those fields and send exp and
 * point to the killer through Net_Last_Damage_Hunter or Net_Last_Damage_Pet. That handler adds the
 * reward to EncryptedPlayerPrefs values keyed by save slot, _LevelUp spends experience on grades,
 * and Update_Info redraws the HUD labels and bar. The key table set in Start must be in place
 * before any EncryptedPlayerPrefs read.
 */
using UnityEngine;

public class RPC_Damage : MonoBehaviour {

    /// <summary>
    /// Amount carried by every Net_Damage RPC this object sends; Set_Damage and Set_Pet_Damage
    /// overwrite it.
    /// </summary>
    public float damage = 1;
    
    /// <summary>
    /// Reward this object hands to whoever lands the last hit, through Last_Damage, Death_Boss or
    /// Eat_Exp_Point; on a Player-tagged object Start replaces the default of 1 with a grade-based
    /// value.
    /// </summary>
    public float exp = 1;
    public float point= 1;
    
    /// <summary>
    /// Player credited with the latest hit, set by Net_Damage; it is null when the hit came from an
    /// Animal-layer object, and then Last_Damage and Last_Damage_Boss do nothing.
    /// </summary>
    public PhotonPlayer hunter;
    /// <summary>
    /// View ID of the object that dealt the latest hit, used with PhotonView.Find to reach it again
    /// when this object dies.
    /// </summary>
    private int hunter_viewID;
    
    public UILabel label_point;
    public UILabel ex_label_point;
    public UILabel grade_label_point;
    
    
    /// <summary>
    /// In-memory copy of the save slot's grade, experience and points; Net_Last_Damage_Hunter and
    /// _LevelUp reload parts of it from storage before changing it.
    /// </summary>
    public int player_grade;
    public float player_ex;
    public float player_ex_next;
    public float player_point;
    //----------------------------
    private UISlider Progress_Bar_Ex;
    
    //==============================================
    //==============================================
    
    public GameObject pet;

    void Start()  
    {  
        // The key table is filled before Set_Label and Load_Player_Data run, because every
        // EncryptedPlayerPrefs read below depends on it.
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
        
        
        Set_Label();
        
        // The bar is looked up only here, so it must already exist when Start runs for Update_Info
        // to fill it later.
        GameObject obj1 = GameObject.FindWithTag("Progress Bar Ex");
        if (obj1) 
        {
            Progress_Bar_Ex = obj1.GetComponent<UISlider>();    
        }
        
        // Only the Player-tagged object loads saved progress and prices its own death.
        if(gameObject.tag == "Player")
        {
            Load_Player_Data();
            // Runs a level-up pass at once in case the stored experience already covers the next
            // grade.
            _LevelUp();
            
            int START_CHARACTER = PlayerPrefs.GetInt("START_CHARACTER")-1;
            int PLAYER_GRADE_temp = EncryptedPlayerPrefs.GetInt("PLAYER_GRADE_" + START_CHARACTER);
            // The reward for killing this player grows with its grade: at grade 3, exp is 800 and
            // point is 130.
            exp = 500 + (PLAYER_GRADE_temp * 100);
            point = 100 + (PLAYER_GRADE_temp * 10);
        }
    } 
    
    private void Load_Player_Data()
    {
        Debug.Log("Load_Player_Data===============================");
        // Save slots are zero-based, so START_CHARACTER 1 reads the keys ending in _0.
        int data_save_slot = PlayerPrefs.GetInt("START_CHARACTER")-1;
        
        Debug.Log("data_save_slot: " + data_save_slot);
        Debug.Log("PLAYER_POINT: " + EncryptedPlayerPrefs.GetFloat("PLAYER_POINT_" + data_save_slot));
            
         
    
        player_point = EncryptedPlayerPrefs.GetFloat("PLAYER_POINT_" + data_save_slot);
        player_ex = EncryptedPlayerPrefs.GetFloat("PLAYER_EX_" + data_save_slot);
        player_grade = EncryptedPlayerPrefs.GetInt("PLAYER_GRADE_" + data_save_slot);
        
        // Cost of the next grade; from grade 0 this is GetNeedEx(1) = 200.
        player_ex_next = GetNeedEx(player_grade + 1); 
        
        
        Update_Info();
    }   
    
    /// <summary>
    /// Sends this object's damage to the object it hit, skipping anything on the two ragdoll
    /// layers.
    /// </summary>
    private void Send_Damage(GameObject obj)
    {      
        if(obj)   
        {   
            if(obj.layer == LayerMask.NameToLayer("Ragdoll") ||
                obj.layer == LayerMask.NameToLayer("Ragdoll_No_Eat"))
            {
                return;
            }
            
            // The RPC goes to the PhotonView on the hit object's root, so hits on child colliders
            // still reach it.
            PhotonView ReceiverPhotonView = obj.transform.root.GetComponent<PhotonView>();   
             
            PhotonPlayer dealer = null;
            
            // Hits from Animal-layer objects carry no dealer, so the receiver's hunter stays null
            // and no kill reward follows.
            if(LayerMask.NameToLayer("Animal") == gameObject.layer)
            {  
                dealer = null; 
            }
            else 
            {
                dealer = PhotonNetwork.player;    
            }
            
            if (ReceiverPhotonView != null)//scene 에 있나?
            {
                // Scene-owned views are handled on the master client, others on their owner, so
                // the damage is applied on only one client.
                if (ReceiverPhotonView.isSceneView)//scene에 있으먼...MasterClient 에게 보냄...
                {
                    Debug.Log("PhotonNetwork.masterClient: =================================" + PhotonNetwork.masterClient);
                    // This object needs its own PhotonView, because its viewID is sent as the
                    // hunter ID.
                    ReceiverPhotonView.RPC("Net_Damage", PhotonTargets.MasterClient, dealer, gameObject.GetComponent<PhotonView>().viewID, damage);
                }
                else if(ReceiverPhotonView)       
                {                  
                    ReceiverPhotonView.RPC("Net_Damage", ReceiverPhotonView.owner, dealer, gameObject.GetComponent<PhotonView>().viewID, damage);
                }
            }    
        } 
    }  
    
    private void Last_Damage()
    {   
        // Nothing is rewarded unless a hunter was recorded and the view for hunter_viewID still
        // exists.
        if(hunter != null)  
        {   
            Debug.Log("Last_Damage================================" + hunter_viewID);
        
            PhotonView hunter_PhotonView = PhotonView.Find(hunter_viewID);                 
            if(hunter_PhotonView == null)
                return;
            
            Debug.Log("hunter_PhotonView: " + hunter_PhotonView.gameObject.tag);
            
            // Animals that land the last hit earn nothing.
            if(hunter_PhotonView.gameObject.tag == "Fantasy_AttackAnimal" || 
                hunter_PhotonView.gameObject.tag == "DefenseAnimal" ||
                hunter_PhotonView.gameObject.tag == "AttackAnimal")
            {
                return;
            }
            
            
            // Pet kills go to the pet's handler, which keeps a tenth of the experience and passes
            // the rest to the local player.
            if(hunter_PhotonView.gameObject.tag == "Pet_Wolf" ||
                hunter_PhotonView.gameObject.tag == "Pet_Boar" ||
                hunter_PhotonView.gameObject.tag == "Pet_Tiger" ||
                hunter_PhotonView.gameObject.tag == "Pet_Barghest")
            {
                // The RPC is addressed to the hunter player, so the reward is stored on that
                // player's client.
                hunter_PhotonView.RPC("Net_Last_Damage_Pet", hunter, exp, point, gameObject.tag);
            }
            else
            {
                hunter_PhotonView.RPC("Net_Last_Damage_Hunter", hunter, exp, point, gameObject.tag);   
            }
            
            if(gameObject.name == "UNICORN&PEGAZUS(Clone)")
            {
                gameObject.SendMessage("Unitcon_Death", SendMessageOptions.DontRequireReceiver);
            }
        }
    } 
     

    /// <summary>
    /// With a Raid_manager in the scene the kill is passed to it; otherwise the boss reward is
    /// shared by team layer here.
    /// </summary>
    private void Death_Boss()
    {
        Raid_manager raid_manager = FindObjectOfType(typeof(Raid_manager)) as Raid_manager;
        if(raid_manager)
        {
            raid_manager.Death_Boss(hunter_viewID, exp, point);
        }
        else 
        {
            Last_Damage_Boss();
        } 
    }
    
    private void Last_Damage_Boss()
    {
        if(hunter != null)
        {   
            Debug.Log("Last_Damage================================" + hunter_viewID);
        
            PhotonView hunter_PhotonView = PhotonView.Find(hunter_viewID);                 
            if(hunter_PhotonView == null)
                return;
            
            // The killer's layer stands for its team; every RPC_Damage object on that layer shares
            // the reward.
            LayerMask hunter_PhotonView_Layer = hunter_PhotonView.gameObject.layer;
            
            Debug.Log("Last_Damage_Boss hunter_PhotonView_Layer : " + hunter_PhotonView_Layer);
             
            
            RPC_Damage[] RPC_DamageS = FindObjectsOfType(typeof(RPC_Damage)) as RPC_Damage[];
            foreach(RPC_Damage _RPC_Damage in RPC_DamageS)
            {
                
                Debug.Log("Last_Damage_Boss _RPC_Damage.gameObject.layer : " + _RPC_Damage.gameObject.layer);
                
                
                // Same-layer objects, the killer included, get the full exp and point plus a
                // result popup with item_type 1; because of the else-if they never receive the
                // team message.
                if((int)hunter_PhotonView_Layer == _RPC_Damage.gameObject.layer)
                {
                    Debug.Log("Last_Damage_Boss _RPC_Damage.gameObject.tag : " + _RPC_Damage.gameObject.tag);
                    
                    PhotonView hunter_PhotonView_last = _RPC_Damage.gameObject.GetComponent<PhotonView>();
                    
                    Debug.Log("=============hunter_PhotonView_last :" + hunter_PhotonView_last);
                    
                    if(hunter_PhotonView_last)
                    {
                        Debug.Log("send =============hunter_PhotonView_last");
                        hunter_PhotonView_last.RPC("Net_Last_Damage_Hunter", hunter_PhotonView_last.owner, exp, point, gameObject.tag);
                        hunter_PhotonView_last.RPC("Net_Show_Hunter_Result", hunter_PhotonView_last.owner, "congraturation=======", 1);
                    }
                }
                else if(_RPC_Damage.gameObject.layer == LayerMask.NameToLayer("Player") ||
                        _RPC_Damage.gameObject.layer == LayerMask.NameToLayer("Player_1") ||
                        _RPC_Damage.gameObject.layer == LayerMask.NameToLayer("Player_2") ||
                        _RPC_Damage.gameObject.layer == LayerMask.NameToLayer("Player_3"))
                {
                    
                    
                    Debug.Log("Last_Damage_Boss _RPC_Damage.gameObject.tag : " + _RPC_Damage.gameObject.tag);
                    
                    
                    
                    // Players on the other team layers get only a message naming the killing team,
                    // chosen from the killer's layer.
                    PhotonView another_hunter = _RPC_Damage.gameObject.GetComponent<PhotonView>();            
                    
                    if(another_hunter)
                    {                         
                        string msg = string.Empty;
                        
                        if((int)hunter_PhotonView_Layer == LayerMask.NameToLayer("Player"))
                        {
                            msg = "Barbarian";
                        }
                        else if((int)hunter_PhotonView_Layer == LayerMask.NameToLayer("Player_1"))
                        {
                            msg = "Dwarf";
                        }
                        else if((int)hunter_PhotonView_Layer == LayerMask.NameToLayer("Player_2"))
                        {
                            msg = "Knights";
                        }
                        else if((int)hunter_PhotonView_Layer == LayerMask.NameToLayer("Player_3"))
                        {
                            msg = "Troll";
                        }
                        
                        msg += " is key"; 
                        Debug.Log("msg: " + msg);
                            
                        another_hunter.RPC("Net_Show_Hunter_Result", another_hunter.owner, msg, 0);  
                    } 
                }     
            }    
        }
    }
    
    /// <summary>
    /// Grade is reread from storage but experience comes from the in-memory player_ex, so callers
    /// must set player_ex first, as Load_Player_Data and Net_Last_Damage_Hunter do.
    /// </summary>
    private void _LevelUp()
    {   
        bool LevelUp_Flag = false;

        int data_save_slot = PlayerPrefs.GetInt("START_CHARACTER")-1;
        
       
        
        player_grade = EncryptedPlayerPrefs.GetInt("PLAYER_GRADE_" + data_save_slot);
        player_ex_next = GetNeedEx(player_grade + 1);
        
        // Each pass pays one grade's cost and saves both values. From grade 0 with 750 experience:
        // pay 200 (550 left, grade 1), pay GetNeedEx(2) = 540 (10 left, grade 2), then stop
        // because GetNeedEx(3) = 1170.
        while(player_ex >= player_ex_next)
        {
            // Grade 75 is the cap; past it, leftover experience stays above the cost and the loop
            // exits.
            if(player_grade >= 75)//MAX 레벨
                break; 
            
            player_ex -= player_ex_next;
            
            EncryptedPlayerPrefs.SetFloat("PLAYER_EX_" + data_save_slot, player_ex);
            
            player_grade++;
            
            EncryptedPlayerPrefs.SetInt("PLAYER_GRADE_" + data_save_slot, player_grade);
            
            player_ex_next = GetNeedEx(player_grade + 1);
            
            Debug.Log("===============player_ex_next: " + player_ex_next);
         
            LevelUp_Flag = true;
        } 
        
        
        // HP refill, HUD grade text, body size and the popup follow only an actual level-up.
        if(LevelUp_Flag)//level up 되었다면
        {
            gameObject.SendMessage("Set_HP_Full", SendMessageOptions.DontRequireReceiver);    
            Set_Player_Grade();
            gameObject.SendMessage("Set_Body_Size", SendMessageOptions.DontRequireReceiver);    
            
            Instantiate(Resources.Load("Notice/Popup_LevelUP"), new Vector3(0,0,0), Quaternion.identity); 
        }
        
        
        //REVIEW_FLAG
        PlayerPrefs.SetInt("_PLAYER_GRADE_" + data_save_slot, player_grade);
        
        Update_Info();
        
        if(LevelUp_Flag)//level up 되었다면
        { 
            // A level-up that reaches grade 7 or higher opens this popup only once per device,
            // guarded by a stored flag that is set to 1.
            if(player_grade >= 7) //Review POPUP
            {
                int REVIEW_FLAG = PlayerPrefs.GetInt("REVIEW_FLAG");
                if(REVIEW_FLAG == 0)//한번도 보지 못했따면.....
                {
                    PlayerPrefs.SetInt("REVIEW_FLAG", 1);
                    Instantiate(Resources.Load("Notice/Popup_Review", typeof(GameObject)));
                } 
            }
        } 
        
    } 
    private void Set_Player_Grade()
    {
        Debug.Log("Set_Player_Grade============================"); 
        ChatParticipant chatParticipant = gameObject.GetComponentInChildren<ChatParticipant>();
        if (chatParticipant != null) {
            chatParticipant.Set_hudText_Grade(Set_LevelUP_Text());
        }
    }
    
    /// <summary>
    /// Builds the HUD grade text: tier (grade-1)/5+1 in two digits, repeated grade%5 times with 0
    /// counted as 5. Grade 6 gives "Lv02", grade 7 gives "Lv02Lv02", grade 5 gives "Lv01" five
    /// times, and grade 0 gives an empty tier text.
    /// </summary>
    public string Set_LevelUP_Text()
    {
                         
        string str = string.Empty;
        if(player_grade > 0)
        {   
            int i = (player_grade-1)/5; 
            
            string str1 = "Lv" + string.Format("{0:00}", i+1);
            
            int i2 = player_grade%5;
            
            if(i2 == 1)
            {
                str = str1;
            }
            else 
            {
                if(i2 == 0)
                {
                    i2 = 5;
                }
                
                for(int i1 = 0; i2 > i1; i1++)
                {  
                    str += str1; 
                }
            } 
        }      
        
        Debug.Log("Set_LevelUP_Text: " + str); 
        
        int START_CHARACTER = PlayerPrefs.GetInt("START_CHARACTER")-1;
        int PLAYER_PAY = EncryptedPlayerPrefs.GetInt("PLAYER_PAY_" + START_CHARACTER); 
        
        // A stored pay value above zero for this slot prefixes "Fighter" to the text.
        if(PLAYER_PAY > 0)
        {
            str = "Fighter" + str; 
        } 
        
        return str;  
    }
    
    /// <summary>
    /// Cubic cost of reaching a grade: level 1 costs 5*(4+5+25+6) = 200, level 2 costs 540, level 3
    /// costs 1170. The grade cap keeps the largest call at level 76, which gives 8,933,450, inside
    /// int range.
    /// </summary>
    private int GetNeedEx(int level)
    {
        int NeedExPoint = 5 * ( 4 * (level * level * level) + 5 * (level * level) + 25 * level + 6 );
        
        return NeedExPoint;
    }
    
    /// <summary>
    /// Each label is found by tag; a tag that is not found leaves the previous reference in place.
    /// </summary>
    private void Set_Label()
    {
        GameObject obj1 = GameObject.FindWithTag("Label_Point");
        if(obj1) 
        {
            label_point = obj1.GetComponent<UILabel>();
        } 
        
        GameObject obj2 = GameObject.FindWithTag("Ex Label Point");
        if(obj2) 
        {
            ex_label_point = obj2.GetComponent<UILabel>();
        }
        
        GameObject obj3 = GameObject.FindWithTag("Grade_Label_Point");
        if(obj3) 
        {
            grade_label_point = obj3.GetComponent<UILabel>();
        }
        
        
         
    }
    
    private void Update_Info()
    {
    
        Debug.Log("Update_Info=====================");  
        // Labels are looked up again on every refresh, so HUD objects created after Start are
        // still picked up.
        Set_Label();
        
        
        if(label_point)
        {
            label_point.text = player_point.ToString();         
        }
        if(ex_label_point)
        {   
            ex_label_point.text = "EX: " + (int)player_ex + " / " + player_ex_next;             
        } 
        
        
        if(grade_label_point)
        {   
            grade_label_point.text = player_grade.ToString();         
        }
        
        if(Progress_Bar_Ex)
        {
            // Fraction of the way to the next grade: 10 of 1170 fills the bar to about 0.0085.
            Progress_Bar_Ex.value = (float)player_ex / (float)player_ex_next;
        }
    }   
    
    private void Set_Damage(float _damage)
    {
        damage = _damage;
    }
    
    /// <summary>
    /// Reward for eating this object: a third of exp and a fifth of point, truncated, so exp 800
    /// and point 130 give 266 and 26.
    /// </summary>
    private void Eat_Exp_Point()
    { 
        float EAT_EXP = (int)(exp / 3);
        float EAT_POINT = (int)(point / 5);
         
        // The reward goes to this object's own view, routed to the master client for scene views
        // and to the owner otherwise; the "Eatting" tag does not count as a player kill.
        PhotonView hunter_PhotonView = gameObject.GetComponent<PhotonView>();                 
        if(hunter_PhotonView.isSceneView)
        {
            hunter_PhotonView.RPC("Net_Last_Damage_Hunter", PhotonTargets.MasterClient, EAT_EXP, EAT_POINT, "Eatting");
        }
        else
        {
            hunter_PhotonView.RPC("Net_Last_Damage_Hunter", hunter_PhotonView.owner, EAT_EXP, EAT_POINT, "Eatting");   
        }
    }
    
    private void Show_Point(string _point)
    {
        // Floating point popup, attached under the HUD root.
        GameObject _prefab = Instantiate(Resources.Load("Popup_Label_Point"), Vector3.zero, Quaternion.identity) as GameObject; 
        _prefab.SendMessage("Set_Label", _point, SendMessageOptions.DontRequireReceiver);
        NGUITools.AddChild_NoCreateObject(HUDRoot.go, _prefab);     
    } 
   
    private void Set_Pet(GameObject _pet)
    {
        pet = _pet;
    }
    
    private void Set_Pet_Damage(float _damage)
    {
        damage = _damage; 
    } 
    
    //==================RPC========================
    
    [PunRPC]
    private void Net_Damage(PhotonPlayer _hunter, int _hunter_viewID, float damage)
    { 
        // The dealer is recorded before the damage is applied, so a death caused by this hit can
        // find them.
        hunter = _hunter;
        hunter_viewID = _hunter_viewID;
        
        // The damage is forwarded by name to whichever component on this object handles Damage.
        gameObject.SendMessage("Damage", damage);
    } 
    
    [PunRPC]
    private void Net_Last_Damage_Pet(float _exp, float _point, string _tag)
    { 
            
        // The pet keeps a tenth: exp 800 gives the pet 80 and passes 720 on.
        float pet_exp = _exp / 10f; 
        gameObject.SendMessage("Set_EXP", pet_exp, SendMessageOptions.DontRequireReceiver);
        _exp = _exp - pet_exp; 
            
            
        GameObject player = GameObject.FindWithTag("Player");
        if(player)
        {
            RPC_Damage playerData = player.GetComponent<RPC_Damage>();
            if(playerData) 
            {
                // This is a direct call on the local Player object, not an RPC; if that object's
                // pet field is also set, the handler takes a further tenth of the 720.
                playerData.Net_Last_Damage_Hunter(_exp, _point, _tag);           
            } 
        } 
        
        
    
    }   
    
    [PunRPC]
    public void Net_Last_Damage_Hunter(float _exp, float _point, string _tag)
    {   
        Debug.Log("+++++++++++++++++++++++Net_Last_Damage_Hunter exp:" + _exp + " point: " + _point );
        
        int data_save_slot = PlayerPrefs.GetInt("START_CHARACTER")-1;
        
        
        // Stored values are reloaded before adding, so the saved totals take precedence over the
        // in-memory copies.
        player_point = EncryptedPlayerPrefs.GetFloat("PLAYER_POINT_" + data_save_slot);
        player_point += _point;
        EncryptedPlayerPrefs.SetFloat("PLAYER_POINT_" + data_save_slot, player_point);
        
        player_ex = EncryptedPlayerPrefs.GetFloat("PLAYER_EX_" + (data_save_slot));
        
        Debug.Log("Net_Last_Damage_Hunter============== gameObject " + gameObject);
        Debug.Log("Net_Last_Damage_Hunter============== pet " + pet);
        
        
        if(pet)
        {
            float pet_exp = _exp / 10f; 
            pet.SendMessage("Set_EXP", pet_exp, SendMessageOptions.DontRequireReceiver);
            _exp = _exp - pet_exp; 
        }  
        player_ex += _exp; 
        EncryptedPlayerPrefs.SetFloat("PLAYER_EX_" + (data_save_slot), player_ex);     
        
        
        // The total kill counter goes up on every reward, eating included.
        float player_Total_Kill = EncryptedPlayerPrefs.GetInt("PLAYER_TOTAL_KILL");
        player_Total_Kill += 1; 
        EncryptedPlayerPrefs.SetInt("PLAYER_TOTAL_KILL", (int)player_Total_Kill);     
        
        // Killing a Player-tagged object adds an assist to this slot and counts toward the
        // user-kill counter.
        if(_tag == "Player")
        {                
            EncryptedPlayerPrefs.SetInt("PLAYER_ASSIST_" + data_save_slot, EncryptedPlayerPrefs.GetInt("PLAYER_ASSIST_" + data_save_slot)+1);
            
            
            float player_User_Kill = EncryptedPlayerPrefs.GetInt("PLAYER_USER_KILL");
            player_User_Kill += 1; 
            
            int RAID_BOSS_FLAG = PlayerPrefs.GetInt("RAID_BOSS_FLAG");
            
            // Outside raid mode, the 30th counted player kill resets the counter, asks Master_Join
            // to create Hellrot at this object's transform, and removes this object from the
            // network.
            if(RAID_BOSS_FLAG == 0 && player_User_Kill >= 30)
            {
                player_User_Kill = 0; 
                
            
                GameObject Master_Join_Obj = GameObject.Find("Master_Join");
                if(Master_Join_Obj)
                {
                    Master_Join_Obj.SendMessage("Create_Hellrot", gameObject.transform, SendMessageOptions.DontRequireReceiver);
                }
                
                PhotonNetwork.Destroy(gameObject);
            }
            
            
            EncryptedPlayerPrefs.SetInt("PLAYER_USER_KILL", (int)player_User_Kill);            
        } 
        
        // Experience is already saved, so _LevelUp can spend it and refresh the HUD.
        _LevelUp();
        
        Show_Point(_point.ToString()); 
    }  
   
    
    
    
    [PunRPC]
    private void Net_Show_Hunter(string text)
    {   
        // Information popup, attached under the popup HUD root.
        GameObject _prefab = Instantiate(Resources.Load("Popup_information"), new Vector3(0,0,0), Quaternion.identity) as GameObject; 
        _prefab.SendMessage("Set_Label", text, SendMessageOptions.DontRequireReceiver);
        NGUITools.AddChild_NoCreateObject(HUDRoot_Popup.go, _prefab);    
    }
    
    [PunRPC]
    private void Net_Show_Hunter_Result(string _msg, int item_type)
    {
        // item_type is only logged; both kinds of result use the same popup.
        Debug.Log("************** Net_Show_Hunter_Result :" + _msg + "item_type: " + item_type);
        
        GameObject _prefab = Instantiate(Resources.Load("Notice/Popup_Message"), Vector3.zero, Quaternion.identity) as GameObject;  
        _prefab.SendMessage("Set_Label", _msg);
         
    } 
}
