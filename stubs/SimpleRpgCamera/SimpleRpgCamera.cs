// Stand-in for the Simple RPG Camera asset (desktop and mobile rigs): the camera looks at its target from
// originRotation (x yaw, y pitch) at distance; it takes the messages the scripts send to Camera.main.
using UnityEngine;

public abstract class RpgCameraRig : MonoBehaviour
{
	public Transform target;
	public float distance = 5f, minDistance = 2f, maxDistance = 10f;
	public Vector2 originRotation;

	void Set_Camera_Target(Transform t) { target = t; }

	// x: nearest, y: farthest distance.
	void Set_Distance(Vector2 range)
	{
		minDistance = range.x;
		maxDistance = range.y;
		distance = Mathf.Clamp(distance, minDistance, maxDistance);
	}

	void Set_originRotation(Vector2 rotation) { originRotation = rotation; }

	void LateUpdate()
	{
		if (target == null) return;
		Quaternion rot = Quaternion.Euler(originRotation.y, originRotation.x, 0f);
		transform.rotation = rot;
		transform.position = target.position - rot * Vector3.forward * distance;
	}
}

public class SimpleRpgCamera : RpgCameraRig { }

public class MobileSimpleRpgCamera : RpgCameraRig { }
