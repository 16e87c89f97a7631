using UnityEngine;

public class Popup_Infomation : MonoBehaviour
{
	private float check_time = 0.0f;
	public UILabel label;
	public float destroy_time = 5.0f;

	// Use this for initialization
	void Start () 
	{
	}
	
	private void Set_Color(Color _color)
	{
		label.color = _color;
	}
	
	
	private void Set_Label(string _text)
	{
		label.text = _text;
	}
	
	// Update is called once per frame
	void Update () {
	
		check_time += Time.deltaTime;
		
		if(check_time >= destroy_time)
		{
			DestroyImmediate(gameObject);
		}
	}
}
