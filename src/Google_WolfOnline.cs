using UnityEngine;

public class Google_WolfOnline : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    public void Button_Google_WolfOnline()
    {
        Application.OpenURL("market://details?id=com.lanmeVan.WolfOnline");
    }
}
