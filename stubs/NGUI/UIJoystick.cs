// Stand-in for the NGUI joystick add-on: position is the stick's offset in -1..1 on each axis.
using UnityEngine;

public class UIJoystick : MonoBehaviour
{
	public Vector2 position;

	public void ResetJoystick() { position = Vector2.zero; }
}
