/*
 * Each physics step moves the rigidbody along world x by 3 units per second, using MovePosition.
 */
using UnityEngine;

public class Character_Rigidbody : MonoBehaviour {

	private Vector3 speed = new Vector3(3,0,0);

	public void Start () {
	}
	
	// Update is called once per frame
	public void Update () {
	
	}

	public void FixedUpdate()
	{
	 	rigidbody.MovePosition(rigidbody.position + speed*Time.deltaTime);
	}

        public void Main () {

        }
}
