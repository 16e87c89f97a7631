/*
 * Once Set_Shake(true) is called, shakes the camera and vibrates the device every half second. It
 * stops on its own after 30 seconds of accumulated shaking, or at once on Set_Shake(false).
 */
using UnityEngine;
using ThinksquirrelSoftware.Utilities;

public class CameraShake_Controller : MonoBehaviour {

	CameraShake shake;

	float check_time;
	float shake_time;

	float shake_delay_time = 0.5f;
	float shake_stop_time = 30;

	bool start_flag;

	void Start () {

		shake = CameraShake.instance;
	}

	void Set_Shake (bool flag) {

		start_flag = flag;

		if (!start_flag) {

			// Only shake_time is cleared here, because check_time is set again on the next start.
			shake_time = 0;

		} else {

			// Starting check_time at the delay makes the first shake fire on the next frame.
			check_time = shake_delay_time;
		}
	}

	void Start_Shake () {

		Vector3 speed = new Vector3 (1.0f, 0.5f, 1.0f);

		CameraShake.Shake (3, Vector3.one, speed, 0.02f, 50, .5f, 1.0f, true, null);

		Vibration.Vibrate (500);
	}
	
	// Update is called once per frame
	void Update () {

		if (!start_flag)
			return;

		check_time += Time.deltaTime;
		shake_time += Time.deltaTime;

		if (check_time >= shake_delay_time) {
		
			check_time = 0;

			Start_Shake ();
		}

		if (shake_time >= shake_stop_time) {

			// shake_time resets only on a stop, so calling Set_Shake(true) mid-run keeps counting
			// toward the same 30 seconds.
			Set_Shake (false);
		}
	}
}
