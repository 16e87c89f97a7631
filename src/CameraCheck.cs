/************
 *  기기별 카메라 스크립트 체크 클래스
 * *******/
using UnityEngine;

public class CameraCheck : MonoBehaviour
{
	void Start()
	{
		// In the OSX editor the mobile camera is turned off; on every other platform the desktop
		// camera is turned off.
		if(Application.platform == RuntimePlatform.OSXEditor)
		{
			GetComponent<MobileSimpleRpgCamera>().enabled = false;
		}
		else
		{
			GetComponent<SimpleRpgCamera>().enabled = false;
		}
	}
}
