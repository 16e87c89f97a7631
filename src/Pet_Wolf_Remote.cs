/*
 * Splits a pet wolf between its owning client and its copies on other clients. Start enables the
 * Pet_Wolf AI, a solid collider and gravity only for the owner. Other copies become triggers that
 * follow the owner's pose, clip, state and grade through OnPhotonSerializeView. Update eases them
 * toward the last pose received.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class Pet_Wolf_Remote : MonoBehaviour
{
	public PhotonView _PhotonView;
	/// <summary>
	/// False until the first update arrives; Update does not ease before then, and the first update
	/// snaps the pose.
	/// </summary>
	private bool first_flag;
	private Vector3 correctPlayerPos;

	private Quaternion correctPlayerRot;
	public Pet_Wolf pet_wolf;

	private float health;

	private bool effect_Sound_Flag;

	private bool effect_Sound_Flag_Temp;

	private PET_WOLF pet_state;

	public Pet_Wolf_Remote()
	{
		correctPlayerPos = Vector3.zero;
		correctPlayerRot = Quaternion.identity;
	}
	
	public virtual void Start()
	{
		if (_PhotonView.isMine)
		{
			pet_wolf.isControll = true;
			pet_wolf.body_collider.isTrigger = false;
			GetComponent<Rigidbody>().useGravity = true;
			GetComponent<Animation>().cullingType = AnimationCullingType.AlwaysAnimate;
		}
		else
		{
			pet_wolf.isControll = false;
			pet_wolf.body_collider.isTrigger = true;
			GetComponent<Rigidbody>().useGravity = false;
			GetComponent<Animation>().cullingType = AnimationCullingType.BasedOnRenderers;
		}
	}
	
	public virtual void Update()
	{
		if (_PhotonView.isMine || !first_flag)
		{
			return;
		}
		// Covers a share of the remaining gap each frame: at 60 fps, about 8 percent for position
		// and 17 percent for rotation.
		transform.position = Vector3.Lerp(transform.position, correctPlayerPos, Time.deltaTime * 5f);
		transform.rotation = Quaternion.Lerp(transform.rotation, correctPlayerRot, Time.deltaTime * 10f);
	}
	
	public virtual void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
	{
		if (stream.isWriting)
		{
			// Seven values are written in this order, and the reading branch below must take them
			// in the same order.
			stream.SendNext(transform.position);
			stream.SendNext(transform.rotation);
			stream.SendNext(GetComponent<Animation>().clip.name);
			stream.SendNext(GetComponent<Animation>()[GetComponent<Animation>().clip.name].speed);
			stream.SendNext(pet_wolf.pet_state);
			stream.SendNext(pet_wolf.grade);
			stream.SendNext(pet_wolf.fire_flag);
			return;
		}
		if (pet_wolf == null)
		{
			return;
		}
		// A copy whose pet is in Death reads nothing from this update.
		if (pet_wolf.pet_state != PET_WOLF.Death)
		{
			correctPlayerPos = (Vector3)stream.ReceiveNext();
			correctPlayerRot = (Quaternion)stream.ReceiveNext();
			string clip_name = (string)stream.ReceiveNext();
			float animation_speed = RuntimeServices.UnboxSingle(stream.ReceiveNext());
			pet_wolf.Set_Animation(clip_name, animation_speed);
			pet_wolf.pet_state = (PET_WOLF)stream.ReceiveNext();
			// The grade is held while fire_flag is applied first, so Set_Grade_Data rebuilds the
			// fire effect with the new flag.
			object grade = stream.ReceiveNext();
			pet_wolf.fire_flag = RuntimeServices.UnboxInt32(stream.ReceiveNext());
			pet_wolf.Set_Grade_Data(RuntimeServices.UnboxInt32(grade));
			if (!first_flag)
			{
				first_flag = true;
				transform.position = correctPlayerPos;
				transform.rotation = correctPlayerRot;
			}
			// Any state change stops the sound, and each entry into Attack plays it once.
			if (pet_state != pet_wolf.pet_state)
			{
				GetComponent<AudioSource>().Stop();
				effect_Sound_Flag = false;
			}
			pet_state = pet_wolf.pet_state;
			if (pet_wolf.pet_state == PET_WOLF.Attack && !effect_Sound_Flag)
			{
				effect_Sound_Flag = true;
				GetComponent<AudioSource>().Play();
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
