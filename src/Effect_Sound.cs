/*
 * Plays clips from sound_clip on this object's AudioSource by index. Overloads set loop and pitch,
 * and one variant leaves a clip that is already playing alone.
 */
using System;
using UnityEngine;

[Serializable]
public partial class Effect_Sound : MonoBehaviour
{
	public AudioClip[] sound_clip;

	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void Effect_Sound_Play(int num, bool loop)
	{
		if (sound_clip.Length == 0)
		{
			return;
		}
		// An index at or past the clip count is ignored. An empty array returns before that check.
		if (num < sound_clip.Length)
		{
			GetComponent<AudioSource>().clip = sound_clip[num];
			GetComponent<AudioSource>().loop = loop;
			// Pitch goes back to 1, so a pitch set by the three-argument overload does not carry
			// over.
			GetComponent<AudioSource>().pitch = 1f;
			GetComponent<AudioSource>().Play();
		}
	}
	
	public virtual void Effect_Sound_Play(int num, bool loop, float pitch)
	{
		if (sound_clip.Length == 0)
		{
			return;
		}
		if (num < sound_clip.Length)
		{
			GetComponent<AudioSource>().clip = sound_clip[num];
			GetComponent<AudioSource>().loop = loop;
			GetComponent<AudioSource>().pitch = pitch;
			GetComponent<AudioSource>().Play();
		}
	}
	
	public virtual void Effect_Sound_Play_isPlaying(int num, bool loop)
	{
		// Does nothing while any clip, looping or not, is playing.
		if (!GetComponent<AudioSource>().isPlaying)
		{
			Effect_Sound_Play(num, loop);
		}
	}
	
	public virtual void Effect_Sound_Stop()
	{
		GetComponent<AudioSource>().Stop();
	}
	
	public virtual void Main()
	{
	}
}
