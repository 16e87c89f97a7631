/*
 * On each left click, casts a ray from the mouse into the scene against the four player layers and
 * logs what it hits.
 */
using UnityEngine;

[System.Serializable]
public class Cube_Click : MonoBehaviour
{
	public LayerMask hit_layer;
	public virtual  void  Start ()
	{
		// Adding single-bit masks acts as OR only while the four names resolve to different
		// layers.
		hit_layer	=	((1 << LayerMask.NameToLayer("Player")) +
						(1 << LayerMask.NameToLayer("Player_1")) +
						(1 << LayerMask.NameToLayer("Player_2")) +
						(1 << LayerMask.NameToLayer("Player_3")));
	}
	public virtual  void  Set_LayerMask ( string layer_name  )  
	{
		// Call once per layer still in the mask: subtracting the bit clears it, but a second call
		// would borrow from higher bits.
		hit_layer	-=	(1 << LayerMask.NameToLayer(layer_name));
	}
	public virtual  void  Check_InputPosition (){}

	public PhotonView _PhotonView;
	/// <summary>
	/// The ray reaches 100 units; a hit only draws a debug line and logs the collider's object.
	/// </summary>
	public virtual  void  Update (){if(Input.GetMouseButtonDown (0)){Ray	camRay	=	Camera.main.ScreenPointToRay(Input.mousePosition);RaycastHit	hit	=	new RaycastHit ();if(Physics.Raycast (camRay,out hit,100,hit_layer)){Debug.DrawLine(camRay.origin, hit.point);Debug.Log("hit: " + hit.collider.gameObject);}}}
	public virtual  void  Main (){}
}
