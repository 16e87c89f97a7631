/*
 * Keeps a networked fish monster in step across Photon clients. The master client runs the
 * monster's own logic with gravity and always-on animation, and streams its timer, pose, animation
 * clip and speed, health, state, attack type and pattern. Other clients read these back in the
 * same order, ease toward the received pose each frame, replay the animation, and trigger blood,
 * sounds and camera shake when values change. Update rechecks the role every frame, so a change of
 * master client swaps the setup.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class Attack_Animals_Fishman_Remote : MonoBehaviour
{
    public PhotonView _PhotonView;

    /// <summary>
    /// 第一次同步
    /// </summary>
    bool first_flag;

    /// <summary>
    /// Target pose from the latest packet, which Update eases toward on non-master clients.
    /// </summary>
    Vector3 correctPlayerPos = Vector3.zero;
    Quaternion correctPlayerRot = Quaternion.identity;

    public Attack_Animals_Fishman attack_Animals;

    /// <summary>
    /// Role setup currently applied, compared with PhotonNetwork.isMasterClient in Update to detect
    /// a master change.
    /// </summary>
    bool isMaster;

    /// <summary>
    /// Previous received health, kept to detect a drop that should show blood.
    /// </summary>
    float health;
    public Effect_Sound effect_Sound;
    /// <summary>
    /// Stops an attack sound from replaying on every packet within one state; cleared whenever the
    /// state changes.
    /// </summary>
    bool effect_Sound_Flag;
    bool effect_Sound_Flag_Temp;

    /// <summary>
    /// Last state seen, so a new state stops sounds and clears the one-shot flags.
    /// </summary>
    Monster_States monster_States;
    GameObject cameraShake;
    /// <summary>
    /// Set as soon as a shake coroutine starts, so later packets in the same state do not queue
    /// another.
    /// </summary>
    bool Start_Shake_flag;
    bool jumpAnimation_flag;
    public void Start()
    {
        _PhotonView = GetComponent<PhotonView>();
        attack_Animals = GetComponent<Attack_Animals_Fishman>();

        if (PhotonNetwork.isMasterClient)
            Set_Server();
        else
            Set_Client();
        effect_Sound = this.gameObject.GetComponent<Effect_Sound>();
        cameraShake = GameObject.FindWithTag("CameraShake");
    }

    /// <summary>
    /// The master owns the authoritative pose, so it keeps animating even when off-screen.
    /// </summary>
    public void Set_Server()
    {
        isMaster = true;
        attack_Animals.isControll = true;
        rigidbody.useGravity = true;
        animation.cullingType = AnimationCullingType.AlwaysAnimate;
    }
    /// <summary>
    /// The client takes its position from the stream, so local gravity would fight the incoming
    /// pose.
    /// </summary>
    public void Set_Client()
    {
        isMaster = false;
        attack_Animals.isControll = false;
        rigidbody.useGravity = false;
        animation.cullingType = AnimationCullingType.BasedOnRenderers;
    }

    public void Update()
    {

        if (!PhotonNetwork.isMasterClient)
        {


            // Easing waits for the first packet, otherwise the monster would drift toward the
            // zero-position default.
            if (first_flag == true)
                if (!isMaster)
                {
                    // Factor deltaTime*5 at 60 fps is about 0.083 of the remaining gap per frame;
                    // rotation closes twice as fast.
                    transform.position = Vector3.Lerp(transform.position, correctPlayerPos, Time.deltaTime * 5);
                    transform.rotation = Quaternion.Lerp(transform.rotation, correctPlayerRot, Time.deltaTime * 10);

                }
                else if (isMaster == true)
                    Set_Client();
        }
        else
        {
            if (!isMaster)
                Set_Server();

            // The master removes a monster that has fallen below y = -100.
            if(transform.position.y<-100)
                PhotonNetwork.Destroy(this.gameObject);


            
        }

    }

    public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        Debug.Log("OnPhotonSerializeView===================");
        // The reading branch must take these nine values in exactly this order and with these
        // types.
        if (stream.isWriting)//LocalPlayer
        {
            stream.SendNext(attack_Animals.check_time);

            stream.SendNext(transform.position);
            stream.SendNext(transform.rotation);


            stream.SendNext(this.animation.clip.name);
            stream.SendNext(this.animation[this.animation.clip.name].speed);
            stream.SendNext(attack_Animals.health);


            stream.SendNext(attack_Animals.monster_States);
            stream.SendNext(attack_Animals.attack_type);
            stream.SendNext(attack_Animals.monster_pattern);


        }
        else
        {

            Debug.Log("===================");


            if (attack_Animals == null || effect_Sound == null)
                return;
            // Once dead, later packets are not read, so the Death coroutine below starts only from
            // the packet that brings the Death state.
            if (attack_Animals.monster_States == Monster_States.Death)
                return;

            attack_Animals.check_time = (float)stream.ReceiveNext();


            correctPlayerPos = (Vector3)stream.ReceiveNext();
            correctPlayerRot = (Quaternion)stream.ReceiveNext();



            string clip_name = (string)stream.ReceiveNext();


            float clip_speed = (float)stream.ReceiveNext();
            attack_Animals.Set_Animation(clip_name, clip_speed);





            // Blood only on a drop after the first packet; for example 100 then 80 bleeds, while
            // the first value never does.
            float temp_health = (float)stream.ReceiveNext();
            //=======Blood
            if (first_flag && health > temp_health)
                attack_Animals.Blood();
            health = temp_health;
            attack_Animals.health = health;



            attack_Animals.monster_States = (Monster_States)stream.ReceiveNext();
            attack_Animals.attack_type = (int)stream.ReceiveNext();
            attack_Animals.monster_pattern = (int)stream.ReceiveNext();


            //===========First_Run
            if (!first_flag)
            {
                // The first packet snaps the pose instead of easing toward it.
                first_flag = true;
                transform.position = correctPlayerPos;
                transform.rotation = correctPlayerRot;
            }





            //=================Monster_States================//
            if (monster_States != attack_Animals.monster_States)
            {
                effect_Sound.Effect_Sound_Stop();
                effect_Sound_Flag = false;
                Start_Shake_flag = false;
            }
            monster_States = attack_Animals.monster_States;

            if (attack_Animals.monster_States == Monster_States.Death)
                StartCoroutine(attack_Animals.Death());
            else if (attack_Animals.monster_States == Monster_States.Attack)//攻擊
            {
 
                if (attack_Animals.attack_type == 0)//※※YEA【吐水}
                {
                    if (!effect_Sound_Flag)
                    {
                        effect_Sound_Flag = true;
                        effect_Sound.Effect_Sound_Play(2, false);
                    }

                }
                else if (attack_Animals.attack_type == 1)//※※FM【陸上--4段--噴水】
                {
                    // Shake fires one second after the attack state arrives.
                    if (!Start_Shake_flag)
                    StartCoroutine(Start_Shake(1));
                    if (!effect_Sound_Flag)
                    {
                        effect_Sound_Flag = true;
                        effect_Sound.Effect_Sound_Play(1, false);
                    }

                }

            }
            else if (attack_Animals.monster_States == Monster_States.Jump_to_Water)
            {
                if (!Start_Shake_flag)
                    StartCoroutine(Start_Shake(1));

            }


        }

    }



    /// <summary>
    /// The flag is set before the wait, so packets arriving during the delay see it and start no
    /// second shake.
    /// </summary>
    public  IEnumerator Start_Shake(float delay)
    {
        Start_Shake_flag = true;
        yield return new WaitForSeconds(delay);
        cameraShake.SendMessage("Start_Shake",SendMessageOptions.DontRequireReceiver);
        effect_Sound.Effect_Sound_Play(0,false);

    }

}
