/*
 * Keeps a networked gargoyle monster in step across Photon clients. Start picks a role: the master
 * client runs physics and the AI through attack_Animals, while other clients turn the body into a
 * trigger, drop gravity and follow streamed state. OnPhotonSerializeView writes pose, animation,
 * health and AI timers on the master and reads them back in the same order on the other clients,
 * where Update eases the copy toward the received pose. Update also swaps roles when master status
 * changes, and the read side drives blood, death and one sound effect per state.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Attack_Animals_Gargoyle_Remote : MonoBehaviour
{
    public PhotonView _PhotonView;

    /// <summary>
    /// Set by the first received packet; until then clients neither lerp nor show blood.
    /// </summary>
    private bool first_flag;
    private Vector3  correctPlayerPos  = Vector3.zero;
    private Quaternion correctPlayerRot  = Quaternion.identity;
    public Attack_Animals_Gargoyle attack_Animals;
    private bool isMaster;

    /// <summary>
    /// Last health read from the stream, compared with the next value to detect damage.
    /// </summary>
    private float health;
    public Effect_Sound effect_Sound;
    /// <summary>
    /// True once the current state's sound has started; cleared when the streamed state changes, so
    /// each state starts its sound once.
    /// </summary>
    private bool effect_Sound_Flag;
    private bool effect_Sound_Flag_Temp;
    /// <summary>
    /// State from the previous packet, used to spot state changes.
    /// </summary>
    private Monster_States_Gargoyle monster_States;

    // Use this for initialization
    public virtual void Start()
    {
        if (PhotonNetwork.isMasterClient)
            Set_Server();
        else
            Set_Client();

        effect_Sound = gameObject.GetComponent(typeof(Effect_Sound)) as Effect_Sound;
    }

    public virtual void Set_Server()
    {
        isMaster = true;
        attack_Animals.isControll = true;
        rigidbody.useGravity = true;
        attack_Animals.body_collider.isTrigger = false;

        // While taking off or flying, collisions between this object's layer and every player
        // layer are switched off; this class never switches them back on.
        if (attack_Animals.monster_States == Monster_States_Gargoyle.Legs_to_Air || attack_Animals.monster_States == Monster_States_Gargoyle.Flying_Target || attack_Animals.monster_States == Monster_States_Gargoyle.Flying_Attack)
        {
            Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player"), true);
            Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player_1"), true);
            Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player_2"), true);
            Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player_3"), true);
        }

        // The master animates even off-screen because its clip name and speed are what the other
        // clients receive.
        animation.cullingType = AnimationCullingType.AlwaysAnimate;
    }

    public virtual void Set_Client()
    {
        isMaster = false;
        attack_Animals.isControll = false;
        // A trigger body without gravity keeps client physics from fighting the streamed pose.
        attack_Animals.body_collider.isTrigger = true;
        rigidbody.useGravity = false;
        animation.cullingType = AnimationCullingType.BasedOnRenderers;
    }

    // Update is called once per frame
    public virtual void Update()
    {
        // Always true, so comparisons against it just test for true.
        bool tempFlag = true;

        if (!PhotonNetwork.isMasterClient)
        {
            if (first_flag == tempFlag)
            {
                if (isMaster == false)
                {
                    // Eases toward the streamed pose: at 60 fps, 5/60 moves about 8% of the
                    // remaining gap per frame, and rotation's 10/60 about 17%.
                    transform.position = Vector3.Lerp(transform.position, correctPlayerPos, Time.deltaTime * 5);
                    transform.rotation = Quaternion.Lerp(transform.rotation, correctPlayerRot, Time.deltaTime * 10);
                }
                else
                {
                    // Lost master status, so the client settings are applied.
                    if (isMaster == tempFlag)
                        Set_Client();
                }
            }
        }
        else
        {
            // Newly master, so this client takes over physics and the AI.
            if (isMaster == false)
                Set_Server();

            // Only the master removes a gargoyle that has fallen below y = -100, for every client.
            if (transform.position.y < -100)
                PhotonNetwork.Destroy(gameObject);
        }
    }

    public virtual void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        // Values are read back by position, so this write order must match the read order below
        // exactly.
        if (stream.isWriting)
        {
            stream.SendNext(attack_Animals.check_time);
            stream.SendNext(transform.position);
            stream.SendNext(transform.rotation);
            stream.SendNext(animation.clip.name);
            stream.SendNext(animation[animation.clip.name].speed);
            stream.SendNext(attack_Animals.health);

            stream.SendNext(attack_Animals.monster_States);
            stream.SendNext(attack_Animals.attack_type);
            stream.SendNext(attack_Animals.idleAnimation_type);
            stream.SendNext(attack_Animals.fly_attack_check_time);
            stream.SendNext(attack_Animals.eat_time_check);
        }
        else
        {
            // With references not yet set, the packet is dropped unread.
            if (attack_Animals == null || effect_Sound == null)
                return;

            // Once the local copy is dead, later packets are ignored.
            if (attack_Animals.monster_States == Monster_States_Gargoyle.Death)
                return;

            attack_Animals.check_time = (float) stream.ReceiveNext();
            correctPlayerPos = (Vector3) stream.ReceiveNext();
            correctPlayerRot = (Quaternion) stream.ReceiveNext();
            string animation_name = (string) stream.ReceiveNext();
            float animation_speed = (float) stream.ReceiveNext();
            attack_Animals.Set_Animation(animation_name, animation_speed);

            float temp_h;
            temp_h = (float) stream.ReceiveNext();
            // Blood plays only on a drop after the first packet: 100 then 80 calls Blood, but the
            // first packet never does.
            if (first_flag && health > temp_h)
                attack_Animals.Blood();

            health = temp_h;
            attack_Animals.health = health;

            attack_Animals.monster_States = (Monster_States_Gargoyle) stream.ReceiveNext();
            attack_Animals.attack_type = (int) stream.ReceiveNext();
            attack_Animals.idleAnimation_type = (int) stream.ReceiveNext();
            attack_Animals.fly_attack_check_time = (float) stream.ReceiveNext();
            attack_Animals.eat_time_check = (float) stream.ReceiveNext();

            // The first packet snaps the pose instead of lerping from the spawn point.
            if (first_flag == false)
            {
                first_flag = true;
                transform.position = correctPlayerPos;
                transform.rotation = correctPlayerRot;
            }

            // A state change stops the playing sound and lets the new state start its own.
            if (monster_States != attack_Animals.monster_States)
            {
                effect_Sound.Effect_Sound_Stop();
                effect_Sound_Flag = false;
            }

            monster_States = attack_Animals.monster_States;

            if (attack_Animals.monster_States == Monster_States_Gargoyle.Death)
                attack_Animals.Death();
            else if (attack_Animals.monster_States == Monster_States_Gargoyle.Flying_Target)
            {
                if (effect_Sound_Flag == false)
                {
                    effect_Sound_Flag = true;
                    effect_Sound.Effect_Sound_Play(0, true);
                }
            }
            else if (attack_Animals.monster_States == Monster_States_Gargoyle.Idle)
            {
                // The coroutine sets the flag itself, so the idle sound starts once per stretch of
                // Idle.
                if (effect_Sound_Flag == false)
                    StartCoroutine(idle_sound());
            }
            else if (attack_Animals.monster_States == Monster_States_Gargoyle.Attack)
            {
                if (effect_Sound_Flag == false)
                {
                    effect_Sound_Flag = true;
                    effect_Sound.Effect_Sound_Play(1, false);
                }
            }
            else if (attack_Animals.monster_States == Monster_States_Gargoyle.Flying_Attack)
            {
                if (effect_Sound_Flag == false)
                {
                    effect_Sound_Flag = true;
                    effect_Sound.Effect_Sound_Play(2, false);
                }
            }
            else if (attack_Animals.monster_States == Monster_States_Gargoyle.Eating)
            {
                if (effect_Sound_Flag == false)
                {
                    effect_Sound_Flag = true;
                    effect_Sound.Effect_Sound_Play(6, true);
                }
            }
        }
    }

    /// <summary>
    /// Sets the flag before any wait so later packets don't start it again; idle type 0 plays sound
    /// 3 at once, any other type waits two seconds and then plays sound 4.
    /// </summary>
    public virtual IEnumerator idle_sound()
    {
        effect_Sound_Flag = true;

        if (attack_Animals.idleAnimation_type == 0)
            effect_Sound.Effect_Sound_Play(3, false);
        else
        {
            yield return new WaitForSeconds(2);
            effect_Sound.Effect_Sound_Play(4, false);
        }
    }
}
