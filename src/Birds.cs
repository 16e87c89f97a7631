/*
 * Keeps a bird idling until the Player-tagged object comes within fly_distance, then switches it
 * for good to a fast flying clip. Update makes the one-way switch through fly_flag. FixedUpdate
 * then pushes the rigidbody forward and up every physics step and removes the bird once the player
 * is more than destroy_distance away.
 */
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;
using Random = UnityEngine.Random;

[System.Serializable]
public class Birds : MonoBehaviour
{
    public AnimationClip idleAnimation;
    public AnimationClip flyAnimation;
    Transform player;

    float fly_distance = 5f;

    public float up_speed = 8f;
    public float foward_speed = 8f;

    bool fly_flag;

    float destroy_distance = 80f;
    public virtual void Start()
    {
        // Each bird plays idle at 1 to 1.3 times speed, so a flock does not animate in step.
        animation[idleAnimation.name].speed = Random.RandomRange(1f, 1.3f);
    }

    public virtual void Update()
    {
        //如果起飛，就不修改動作
        if (fly_flag)
            return;

        if (player == null)
            Search_Player();

        if (player == null)
            return;

        if ((transform.position - player.position).magnitude > fly_distance)
            animation.CrossFade(idleAnimation.name);
        else
        {
            // Never cleared, so Update returns at once from now on.
            fly_flag = true;

            animation[flyAnimation.name].speed = 2f;
            animation.CrossFade(flyAnimation.name);
        }
    }

    public virtual void FixedUpdate()
    {
        if (!fly_flag)
            return;

        if (player == null)
            Search_Player();

        if (player == null)
            return;

        // Velocity is overwritten each step; the defaults give 8 units per second forward and 8
        // up, about 11.3 combined.
        rigidbody.velocity = transform.forward * foward_speed + transform.up * up_speed;

        if ((transform.position - player.position).magnitude > destroy_distance)
            Destroy(gameObject);
    }

    public virtual void Search_Player()
    {
        GameObject playerObject = GameObject.FindWithTag("Player");
        if (playerObject)
            player = (Transform)playerObject.GetComponent(typeof(Transform));
    }
}
