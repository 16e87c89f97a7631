/*
 * Drives one animal as a small state machine that is stepped once per frame: state 0 idles, 3
 * wanders to a random point, 1 runs at the target, 2 attacks, and 4 marks it dead so no handler
 * runs. Update first takes the object tagged Player as its target. It then hides the skinned mesh
 * beyond visible_distance, runs the handler for the current state, and lets Check_Players switch
 * the target to any Player-layer controller inside attack_range. Passive animals never chase or
 * retarget until Damage clears passive_flag, which also rouses passive animals of the same name
 * through SameAnimal. Hits arrive through SendMessage("Damage") and spawn floating numbers and
 * blood; at zero health, Death reports the kill to the Info object and swaps in a ragdoll.
 */
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using Supercyan.FreeSample;
using UnityEngine;

[System.Serializable]
public class Attack_Animal_AI : MonoBehaviour
{
    /// <summary>
    /// Fetched in Awake through Main, so it exists before any Update; all walking and running goes
    /// through its Move, which handles collisions.
    /// </summary>
    CharacterController characterController;

    /// <summary>
    /// While true, Idle and FreeWalk never start a chase, Move never starts an attack and
    /// Check_Players never retargets; Damage and SameAnimal clear it.
    /// </summary>
    public bool passive_flag;

    //動物的種類
    public int type;

    //生命力
    public float health = 1f;
    public float HPmax = 1f;

    //玩家進入此動物的攻擊範圍
    public float attack_range = 45f;

    //位置標示特效
    public GameObject positionEffect;
    //對動物造成傷害時，會出現對應的文字
    public GameObject FloatingText;
    //對動物造成傷害，會噴出血蹟
    public GameObject BloodEffect;
    //攻擊時產生的旋風特效
    public GameObject attackEffect;
    //動物旋風產生的位置
    public Transform attack_position;

    //攻擊動畫播放到 length / attack_time 時產生旋風
    public float attack_time = 2f;

    //確定產生出一個旋風
    bool attackEffect_flag = false;

    //動物可見距離
    public float visible_distance = 80f;

    //遊手
    public AnimationClip idleAnimation;
    /// <summary>
    /// All three idle clips must be assigned, because Idle reads the name of whichever clip the
    /// random roll picks.
    /// </summary>
    public AnimationClip idleAnimation1;
    public AnimationClip idleAnimation2;

    //走動
    public AnimationClip walkAnimation;

    //追趕
    public AnimationClip runAnimation;
    /// <summary>
    /// Written into the run clip's playback speed on every frame that Move runs.
    /// </summary>
    public float runAnimationSpeed = 1f;

    //攻擊
    public AnimationClip attackAnimation;
    public float attackAnimationSpeed = 1f;

    //死亡
    public AnimationClip deathAnimation;

    //死亡後替換的布娃娃
    public GameObject ragdoll;


    //動物移動的速度
    public float speed = 1f;

    //當玩家進入此距離則會開始追趕
    public float watchDistance = 30f;

    //當玩家進入此距離則會開始攻擊
    public float attackDistance = 0.8f;

    //轉身速度
    public float rotateSpeed = 120f;

    /// <summary>
    /// Set from the Player tag in Update or by Check_Players; Attack clears it only when the target
    /// has turned into a ragdoll.
    /// </summary>
    Transform target;
    /// <summary>
    /// 0 idle, 1 chase, 2 attack, 3 free walk, 4 dead; Update dispatches on this value.
    /// </summary>
    int state = 0;


    //動物會隨機亂走，此為連續走的時間
    public float freeWalkTime = 10f;
    /// <summary>
    /// freeWalkTime is the idle gap before a walk starts, and this is how long a walk lasts; Start
    /// adds 0 to 2 seconds per animal.
    /// </summary>
    public float freeWalkTime_during = 3f;
    /// <summary>
    /// Time of the last switch between idling and walking; both walk timers compare Time.time
    /// against it.
    /// </summary>
    float freeWalkTime_Last = 10f;

    //遊手持續的時間
    public float idleTime = 10f;
    /// <summary>
    /// Seconds between random idle clip changes; Start adds 0 to 2 seconds so that a group does not
    /// switch clips in step.
    /// </summary>
    public float idleTime_during = 3f;
    /// <summary>
    /// Time of the last idle clip change; Move sets it to 0 when the target escapes, so Idle picks
    /// a new clip at once.
    /// </summary>
    float idleTime_Last = 10f;

    //動物隨機亂走的終點
    Vector3 freePosition;

    //動物自己本身的transform
    Transform mTrans;
    /// <summary>
    /// Found among the children in Start; Update toggles it to hide the animal from far-off
    /// players.
    /// </summary>
    SkinnedMeshRenderer skin;

    //上次攻擊的時間
    float attackTime = 0f;

    //攻擊的延滯時間
    public float attackTime_delay = 1f;

    //傷害
    public float damage = 1f;

    //動态的攻击声音
    public AudioClip attack_clip;
    //动态被打声音
    public AudioClip impact_clip;

    /// <summary>
    /// Rotation from the previous Attack frame; a difference shows that the animal is still turning
    /// toward the target.
    /// </summary>
    Quaternion temp_attack_rotation;

    void Awake()
    {
        Main();
    }

    public virtual void Main()
    {
        // Caches the controller; Awake calls this before Start.
        characterController = (CharacterController)GetComponent(typeof(CharacterController));
    }

    public virtual void Start()
    {
        animation.CrossFade(idleAnimation.name);

        // Example: a roll of 0.5 turns the default 3 second walk into 4 seconds.
        freeWalkTime_during += Random.value * 2;
        idleTime_during += Random.value * 2;

        mTrans = transform;
        skin = (SkinnedMeshRenderer)GetComponentInChildren(typeof(SkinnedMeshRenderer));
    }

    //检查目标是否在
    public virtual void Update()
    {
        // A missing or destroyed target tests false, so it is looked up again from the Player tag.
        if (!target)
        {
            animation.CrossFade(idleAnimation.name); //no target nearby:idle
            //找某物件
            GameObject myplayer = GameObject.FindGameObjectWithTag("Player");
            if (myplayer)
                target = (Transform)myplayer.GetComponent(typeof(Transform));
        }
        else
        {
            //看怪物是否离target很近
            if ((mTrans.position - target.position).magnitude > visible_distance)
            {
                // Beyond visible_distance both the mesh and the marker are hidden; with the
                // default 80, a player 81 units away sees nothing.
                skin.enabled = false;
                if (positionEffect)
                    positionEffect.SetActive(skin.enabled);
            }
            else
            {
                skin.enabled = true;
                // Once dead the marker is left as it is; animals tagged Target show it while
                // visible, and all others hide it.
                if (state != 4 && positionEffect)
                    if (tag == "Target")
                        positionEffect.SetActive(skin.enabled);
                    else
                        positionEffect.SetActive(!skin.enabled);
            }

            if (state == 0)
                Idle();
            else if (state == 1)
                Move();
            else if (state == 2)
                Attack();
            else if (state == 3)
                FreeWalk();

            // Runs after the state handler, so a new target is used from the next frame on.
            Check_Players();
        }
    }


    //獵物有發現在範圍內獵物時
    public virtual void Check_Players()
    {
        if (passive_flag)
            return;

        // Scans every ThirdPersonController in the scene each frame; the break keeps the first one
        // on the Player layer within attack_range.
        ThirdPersonController[] players = GameObject.FindObjectsOfType(typeof(ThirdPersonController)) as ThirdPersonController[];

        foreach (ThirdPersonController monster in players)
            if (monster.gameObject.layer == LayerMask.NameToLayer("Player"))
            {
                Vector3 offset = mTrans.position - monster.gameObject.transform.position;
                if (attack_range >= offset.magnitude)
                {
                    //target有玩家or monster
                    target = monster.gameObject.transform;
                    break;
                }
            }
    }

    //動物站立動作
    public virtual void Idle()
    {
        // With the default watchDistance of 30, a target 25 units away switches the animal to
        // state 1.
        if ((transform.position - target.position).magnitude < watchDistance && !passive_flag)
            state = 1;
        else
        {
            // Every idleTime_during seconds a clip is rolled: 30% base idle; otherwise a second,
            // independent roll gives idleAnimation1 about 42% overall and idleAnimation2 about
            // 28%.
            if (Time.time >= idleTime_Last + idleTime_during)
            {
                idleTime_Last = Time.time;
                if (Random.value > 0.7f)
                    animation.CrossFade(idleAnimation.name);
                else if (Random.value > 0.4f)
                    animation.CrossFade(idleAnimation1.name);
                else
                    animation.CrossFade(idleAnimation2.name);
            }

            if (Time.time >= freeWalkTime_Last + freeWalkTime)
            {
                // After freeWalkTime seconds the animal walks toward a point offset by -10 to 9
                // whole units on x and z, since the integer Range excludes its maximum.
                state = 3;
                freeWalkTime_Last = Time.time;
                freePosition = new Vector3(transform.position.x + Random.Range(-10, 10),
                    transform.position.y,
                    transform.position.z + Random.Range(-10, 10));
            }
        }
    }

    //動物亂走
    public virtual void FreeWalk()
    {
        if ((transform.position - target.position).magnitude < watchDistance && !passive_flag)
            state = 1;
        else if (Time.time >= freeWalkTime_Last + freeWalkTime_during)
        {
            // The walk ends after freeWalkTime_during seconds, and restamping makes the next walk
            // wait a full freeWalkTime.
            state = 0;
            freeWalkTime_Last = Time.time;
        }
        else
        {
            animation.CrossFade(walkAnimation.name); //move:walk

            float angleDiff = 180;
            float finalSpeed = 0;

            Vector3 forward = new Vector3();

            finalSpeed += Time.deltaTime;
            // Turns by at most rotateSpeed degrees per second toward freePosition.
            angleDiff = Mathf.Abs(RotateTowardsPosition(freePosition, rotateSpeed));

            float forwardFactor = Mathf.Clamp01((90.0f - angleDiff) / 90.0f);
            forward = transform.TransformDirection(Vector3.forward * forwardFactor);


            float y = 0;
            y -= 10;
            // Moves forward at a fixed 1 unit per second plus 10 units per second downward, which
            // keeps the controller pressed to the ground.
            Vector3 move = transform.TransformDirection(Vector3.forward) + new Vector3(0, y, 0);
            characterController.Move(move * Time.deltaTime);
        }
    }

    //路上看到玩家
    public virtual void Move()
    {
        state = 1;

        animation[runAnimation.name].speed = runAnimationSpeed;
        animation.CrossFade(runAnimation.name); //move:run

        float angleDiff = 180;
        float finalSpeed = 0;
        Vector3 forward = new Vector3();

        // When the target moves beyond watchDistance, the animal returns to idle with
        // idleTime_Last zeroed, so a fresh idle clip is rolled next frame.
        if ((transform.position - target.position).magnitude > watchDistance)
        {
            idleTime_Last = 0;
            state = 0;
        }
        else
        {
            finalSpeed += Time.deltaTime;
            angleDiff = Mathf.Abs(RotateTowardsPosition(target.position, rotateSpeed));

            float forwardFactor = Mathf.Clamp01((90.0f - angleDiff) / 90.0f);
            forward = transform.TransformDirection(Vector3.forward * forwardFactor);

            float y = 0;
            y -= 10;
            Vector3 move = transform.TransformDirection(Vector3.forward) + new Vector3(0, y, 0);
            // The same ground-hugging move as FreeWalk, but scaled by speed: speed 2 gives 2 units
            // per second forward and 20 down.
            characterController.Move(move * Time.deltaTime * speed);


            //如果是被動物
            if (passive_flag)
                return;

            // Within attackDistance the next frame runs Attack.
            if ((transform.position - target.transform.position).magnitude <= attackDistance)
                state = 2;
        }
    }

    //動物攻击
    public virtual void Attack()
    {

        state = 2;
        // A target on a ragdoll layer is dropped, and Update looks up the Player-tagged object
        // again on the next frame.
        if (target.gameObject.layer == LayerMask.NameToLayer("Ragdoll") || target.gameObject.layer == LayerMask.NameToLayer("Ragdoll_No_Eat"))
        {
            target = null;
            state = 0;
        }
        else
        {
            // Points from the target to the animal; only its length is used, for the distance
            // checks on hitting and on leaving the attack.
            Vector3 targetDir = transform.position - target.position;

            Vector3 relative = transform.InverseTransformPoint(target.position);
            // Multiplying the bearing by deltaTime turns the animal only a fraction of the gap
            // each frame: 30 degrees at 60 fps turns 0.5 degrees.
            float angle = Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg * Time.deltaTime;
            transform.Rotate(0, angle, 0);

            //如果方向有改變，啟用走路動作
            if (temp_attack_rotation != transform.rotation)
            {
                Debug.Log("=======================");
                // The walk clip plays while the facing changes; once the facing holds still, a
                // playing walk is swapped back to idle.
                animation.CrossFade(walkAnimation.name); //move:walk
            }
            else if (animation.IsPlaying(walkAnimation.name))//時下在走路
            {
                animation.CrossFade(idleAnimation.name);//walk:idle
            }
            // Stored after the comparison, so the next frame compares against this frame's facing.
            temp_attack_rotation = transform.rotation;


            // At most one swing starts per attackTime_delay seconds; attackTime is restamped only
            // when the target is in reach.
            if (Time.time > attackTime + attackTime_delay)
            {

                animation[attackAnimation.name].speed = attackAnimationSpeed;
                animation.CrossFade(attackAnimation.name); //attack
                if (targetDir.magnitude <= attackDistance)
                {
                    state = 2;
                    // The effect flag is armed only while the clip sits at its start, so each
                    // swing spawns at most one effect.
                    attackTime = Time.time;

                    //正常的進位，time初始值是0所以相等於0
                    if (animation[attackAnimation.name].time == 0)
                        attackEffect_flag = true;
                }

            }

            //生成旋風
            if (attackEffect_flag && animation[attackAnimation.name].time >=
                animation[attackAnimation.name].length / attack_time)
            {
                // Runs once the clip passes length / attack_time; with attack_time 2 and a 1.5
                // second clip, that is 0.75 seconds in. Clearing the flag first allows one hit per
                // swing.
                attackEffect_flag = false;

                if (attackEffect)
                    Instantiate(attackEffect, attack_position.position, transform.rotation);

                //以中心點，打中玩家
                if (Mathf.Abs(Angle()) <= attack_range && targetDir.magnitude <= attackDistance)
                {
                    if (impact_clip)
                    {
                        audio.clip = impact_clip;
                        audio.PlayOneShot(audio.clip);
                    }

                    // A target without a Damage receiver ignores the message.
                    target.SendMessage("Damage", damage, SendMessageOptions.DontRequireReceiver);
                }
            }

            // At clip time zero, a target out of reach ends the attack; otherwise the attack sound
            // starts if nothing else is playing.
            if (animation[attackAnimation.name].time == 0 && targetDir.magnitude > attackDistance)
            {
                Debug.Log("0===============animation: " + idleAnimation.name);
                state = 0;
            }
            else if (animation[attackAnimation.name].time == 0 && attackEffect 
                && attack_clip && !audio.isPlaying)
            {
                audio.clip = attack_clip;
                audio.Play();
            }
        }

    }

    /// <summary>
    /// Turns about y by at most rotateSpeed * deltaTime degrees and returns the unclamped bearing:
    /// a target 90 degrees to the right at 120 degrees per second and 60 fps turns the animal 2
    /// degrees and returns 90.
    /// </summary>
    public virtual float RotateTowardsPosition(Vector3 targetPos, float rotateSpeed)
    {
        Vector3 relative = transform.InverseTransformPoint(targetPos);
        float angle = Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;

        float maxRotation = rotateSpeed * Time.deltaTime;
        float clampedAngle = Mathf.Clamp(angle, -maxRotation, maxRotation);
        transform.Rotate(0, clampedAngle, 0);

        return angle;
    }

    //接受傷害
    public virtual void Damage(int _damage)
    {
        // Returns at once after death, so Death runs only once.
        if (state == 4 || health <= 0)
            return;

        // Any hit makes the animal aggressive and rouses same-named passive animals nearby.
        passive_flag = false;

        SameAnimal();

        // Example: health 1 hit for 1 reaches 0, is clamped to 0, and Death runs.
        health -= _damage;
        AddFloatingText(transform.position + Vector3.up, _damage.ToString());
        Instantiate(BloodEffect, transform.position, transform.rotation);

        if (health <= 0)
        {
            health = 0;
            Death();
        }
    }

    //獸物死亡
    public virtual void Death()
    {
        // State 4 stops every handler in Update and makes Damage return early; the Hunt message
        // carries type.
        state = 4;

        //死亡後忽略與目標的碰撞
        if (target)
            Physics.IgnoreCollision(collider, target.gameObject.collider);

        //讓獸物被殺死的數量，加1
        if (GameObject.Find("Info"))
            GameObject.Find("Info").SendMessage("Hunt", type, SendMessageOptions.DontRequireReceiver);

        //通知目標離開
        if (target)
            target.SendMessage("_TriggerExit", SendMessageOptions.DontRequireReceiver);




        // With a ragdoll prefab, the body is replaced and this object destroyed; otherwise the
        // death clip plays and the object stays in state 4.
        if (ragdoll)
        {
            //實體化並放置布娃娃
            Instantiate(ragdoll, transform.position, transform.rotation);
            Destroy(gameObject);
        }
        else
            animation.CrossFade(deathAnimation.name);
    }

    //顯示浮動文字
    public virtual void AddFloatingText(Vector3 pos, string text)
    {
        // Without a prefab nothing is shown; Damage passes the amount, placed 1 unit above the
        // animal.
        if (FloatingText)
        {
            //實體化並放置文字
            GameObject instance = (GameObject)Instantiate(FloatingText, pos, transform.rotation);

            //設定文字內容
            instance.SendMessage("SetText", text, SendMessageOptions.DontRequireReceiver);

            //1秒後移除
            Destroy(instance, 1);
        }
    }

    //角度是多少
    public virtual float Angle()
    {
        //target被設定在哪裡
        Vector3 relative = transform.InverseTransformPoint(target.position);
        // Signed degrees: 0 is straight ahead, positive is to the right and ±180 is behind.
        float angle = Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;
        return angle;
    }

    //同類動物20m內都衝過去
    public virtual void SameAnimal()
    {
        // Scans all instances on every hit and matches on the GameObject name, so only animals
        // that share this name are roused.
        Attack_Animal_AI[] Attack_Animals = GameObject.FindObjectsOfType(typeof(Attack_Animal_AI)) as Attack_Animal_AI[];

        //附近同名且被動的動物改為主動攻擊
        foreach (Attack_Animal_AI Attack_Animal in Attack_Animals)
            if (Attack_Animal.gameObject.name == gameObject.name && Attack_Animal.passive_flag)
            {
                Vector3 distance = Attack_Animal.gameObject.transform.position - transform.position;
                // Example: a passive match 15 units away turns aggressive and, unless tagged
                // Target, is retagged AttackAnimal, while one 25 units away stays passive.
                if (distance.magnitude <= 20)
                {
                    Attack_Animal.passive_flag = false;

                    if (Attack_Animal.gameObject.tag != "Target")
                        Attack_Animal.gameObject.tag = "AttackAnimal";
                }
            }
    }
}
