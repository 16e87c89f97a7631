/*
 * Orbits the camera around target at a clamped distance, and the yaw turns on its own when
 * auto_rotate is set. Start seeds yaw and pitch from the current angles. Each Update then builds a
 * rotation from them and eases the position toward a point behind the target. The Set methods only
 * change fields, and those take effect on the next Update.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour 
{
	/////////////////////
	//mainCamera
	////////////////////
	public Transform target;
	
	public float distance = 10.0f;
	
	public int cameraSpeed = 5;

	public float xSpeed = 175.0f;
	public float ySpeed = 75.0f;
	
	public int yMinLimit = 10;
	public int yMaxLimit = 80;
	
	public float minDistance = .5f;
	public float maxDistance = 10f;
	
	public float pinchSpeed;
	
    public bool auto_rotate;
	public float auto_rotate_value = 1;
	
	private float lastDist;
	private float curDist;
	
    float x ;
    float y ;
	
	Touch touch;
	
	void Start ()
	{
        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;
	
		// Make the rigid body not change rotation
	  	if (rigidbody)
	    	rigidbody.freezeRotation = true;
	}
	
	void Update () 
	{
		if (target && camera)
		{
			// Distances set through SetDistance are brought into range here; for example, 20
			// becomes 10.
			distance = Mathf.Clamp(distance, minDistance, maxDistance);
		    
			if(auto_rotate)
			{
				// With the defaults this adds 175 degrees of yaw per second, about 2.9 degrees per
				// frame at 60 fps.
				x += xSpeed * Time.deltaTime*auto_rotate_value;
			}
			y = ClampAngle(y, yMinLimit, yMaxLimit);
			
		 	Quaternion rotation = Quaternion.Euler(y, x, 0);
		
			Vector3 VecDistance = new Vector3(0, 0, -distance);
		   
			Vector3 position =  rotation * VecDistance + target.position;
			
			// At cameraSpeed 5 and 60 fps, each frame closes about 8% of the remaining gap, so the
			// camera trails the target; the rotation snaps at once.
			transform.position = Vector3.Lerp(transform.position, position, cameraSpeed * Time.deltaTime);
			transform.rotation = rotation;
		}
	}
	
	static float ClampAngle (float angle, float min, float max) 
	{
		// A single 360-degree step is undone before clamping, so the pitch stays between yMinLimit
		// and yMaxLimit (10 to 80 by default).
		if (angle < -360) angle += 360;
		if (angle > 360) angle -= 360;
		
		return Mathf.Clamp (angle, min, max);
	}
	
	void SetDistance(float _distance)
	{
		distance = _distance;
	}

	void SetPosition(Vector3 position)
	{
		transform.position = position;
	}
	
	void SetRotate(bool flag)
	{
		auto_rotate = flag;
	}
    
    void SetTarget(Transform _trans)
    {
        target = _trans;
    }
}
