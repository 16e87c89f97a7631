/*
 * Plays the swim clip on the legacy Animation component at start; holding Fire1 cross-fades to eat
 * over one second and releasing it fades back to swim. The Switch methods blend single Anims clips
 * in or out over fadeTime.
 */
using UnityEngine;

public class AnimationBlending : MonoBehaviour {

	public AnimationClip[] Anims;
	public float  fadeTime; 	

	// Use this for initialization
	public void Start () {
	    animation.Play ("swim");
	}
	
	// Update is called once per frame
	public void Update () {
	  if( Input.GetButtonDown("Fire1"))
		animation.CrossFade ("eat", 1);

		if(Input.GetButtonUp("Fire1"))
		animation.CrossFade ("swim", 1);	
	}

	public void Switch1toStop () {
	  // Blend moves the clip's weight toward 0 (or 1 in the Play methods), so Anims needs at least
	  // four entries for index 3.
	  animation.Blend(Anims[1].name, 0, fadeTime);
	} 		

	public void Switch2toStop () {
	  animation.Blend(Anims[2].name, 0, fadeTime);
	} 


	public void Switch3toStop () {
	  animation.Blend(Anims[3].name, 0, fadeTime);
	} 	

	public void Switch1toPlay () {
	 animation.Blend(Anims[1].name, 1, fadeTime);   
	} 		

	public void Switch2toPlay () {
	 animation.Blend(Anims[2].name, 1, fadeTime);   
	}             

	public void Switch3toPlay () {
	 animation.Blend(Anims[3].name, 1, fadeTime);   
	}   

        public void Main () {

        }
}
