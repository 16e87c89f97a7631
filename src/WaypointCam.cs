using UnityEngine;

public class WaypointCam : MonoBehaviour
{
	public Color WaypointsColor = new Color(1,0,0,1);
	public bool draw = true;
	[System.NonSerialized]

	public static Transform[] waypoints;                // The list of waypoints the Camera will pass along.
	
	// Get all the Object's waypoints and store them in an aray
	public void Awake()
	{
		Component[] _waypoints = gameObject.GetComponentsInChildren(typeof(Transform));  
		Debug.Log("_waypoints: " + _waypoints.Length);
		waypoints = new Transform[_waypoints.Length];          
		System.Array.Copy(_waypoints, waypoints, _waypoints.Length);
	}
	
	// Since script is attached to Waypoint Mover Prefab, you can see the waypoints in real time
	public void OnDrawGizmos()
	{
		if(draw)
		{
			Component[] _waypoints = gameObject.GetComponentsInChildren(typeof(Transform));         
			foreach(Transform transform in _waypoints)
			{
			    Gizmos.color = WaypointsColor; 
			        Gizmos.DrawSphere(transform.position, 1);
			    Gizmos.color = WaypointsColor; 
			        Gizmos.DrawWireSphere(transform.position, 6);
			}	
		}
	}	

        public void Main () {

        }
}
