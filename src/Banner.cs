/*
 * Shows one child sprite at a time and switches to the next one every five seconds, forever.
 */
using UnityEngine;
using System.Collections;

public class Banner : MonoBehaviour 
{
	private UISprite[] sprites;
    // Use this for initialization
    void Start () 
	{
		sprites = GetComponentsInChildren<UISprite>();
		StartCoroutine(Rotation());
	}
	
	private IEnumerator Rotation()
	{
		// The exclusive upper bound gives a value from 0 to Length; for example, with 3 sprites a
		// start value of 0 becomes -1 and wraps to index 2.
		int sprite_length = Random.Range(0, sprites.Length + 1);
		while(true)
		{
			// The decrement walks the indices downward (2, 1, 0, 2, …) and wraps below zero.
			sprite_length--;
			if(sprite_length < 0)
			{
				sprite_length = sprites.Length - 1;
			}
			for(int i = 0; i < sprites.Length; i++)
			{
				if(i == sprite_length)
				{
					sprites[i].enabled = true;
				}
				else
				{
					sprites[i].enabled = false;
				}
			}
			yield return new WaitForSeconds(5);
		}
	}
}
