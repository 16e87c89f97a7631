using UnityEngine;

public class Scene_Select_Server : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}

	public void Next_Button()
	{
		gameObject.SendMessage( "Move_Scene", "4Force Online Select Camp", SendMessageOptions.DontRequireReceiver );
	}
	
	public void Back_Button()
	{
		gameObject.SendMessage( "Move_Scene", "4Force Online Start Game", SendMessageOptions.DontRequireReceiver );
	}
}
