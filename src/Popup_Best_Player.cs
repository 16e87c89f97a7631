using UnityEngine;

public class Popup_Best_Player : MonoBehaviour {
	public UILabel label;
	// Use this for initialization
	void Start () 
	{
		SystemLanguage systemLanguage = Application.systemLanguage;
		switch (systemLanguage)
		{
		case SystemLanguage.Korean:
			label.text = "축하합니다. 영웅으로 추천을 받았읍니다.";
			break;
			
		default:
			label.text = "Best Player";
			break;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public void Button_Best_Player()
	{
		DestroyImmediate(this.gameObject);
	}
}
