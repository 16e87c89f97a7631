/*
 * Keeps a character on an idle loop and can cross-fade into one attack clip, returning to idle
 * once that clip's length has passed. Update advances a shared timer and, while the flag is set,
 * calls the attack step every frame.
 */
using UnityEngine;

public class model : MonoBehaviour {
	public AnimationClip idle_animation;
	public AnimationClip attack_animation;
	
	private float animation_play_time;
	private bool animation_play_flag;
	
	// Use this for initialization
	void Start () {
		Set_Animation();
		animation.CrossFade(idle_animation.name);
	}
	
	/// <summary>
	/// Falls back to the clips named idle and attack1 on the Animation component when none are
	/// assigned in the Inspector.
	/// </summary>
	private void Set_Animation(){
		if( idle_animation == null ){
			idle_animation = animation.GetClip("idle");
		}
		
		if( attack_animation == null ){
			attack_animation = animation.GetClip("attack1");
		}
	}
	
	// Update is called once per frame
	void Update () {
		animation_play_time += Time.deltaTime;
		
		if( animation_play_flag ){
			Play_Attack_Animation();
		}
	}
	
	
	private void Play_Attack_Animation(){
		Set_Animation();
		
		// The first call starts the attack and resets the timer. Later calls wait for the clip's
		// length, so a 1.2 s clip returns to idle on the first frame the timer reaches 1.2.
		if( !animation.IsPlaying(attack_animation.name)  ){
			animation_play_time = 0.0f;
			
			// ClampForever holds the last frame, so IsPlaying stays true until the timer ends the
			// attack.
			animation[attack_animation.name].wrapMode = WrapMode.ClampForever;
			animation.CrossFade(attack_animation.name);
			
			animation_play_flag = true;
		}else{
			if( animation_play_time >= animation[attack_animation.name].length ){
				animation.CrossFade(idle_animation.name);
				animation_play_flag = false;
			}
		}
	}
}
