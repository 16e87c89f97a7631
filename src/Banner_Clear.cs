/*
 * Survives scene loads and, every frame, destroys the shared banner ad whenever one of the listed
 * scenes is loaded.
 */
using UnityEngine;

public class Banner_Clear : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{
		// Keeping this object alive lets the check run in later scenes too.
		DontDestroyOnLoad(gameObject);
	}
	// Update is called once per frame
	void Update () 
	{
		if(Application.loadedLevelName == "Life Of Black Tiger Scene Game Result" || 
			Application.loadedLevelName == "Life Of Black Tiger Scene Mission" || 
			Application.loadedLevelName == "Life Of Black Tiger Scene Movie" ||
			Application.loadedLevelName == "Life Of Black Tiger Scene Open Mission" ||
			Application.loadedLevelName == "Life Of Black Tiger Scene Text")
		{
			if(Admob.bannerView != null)
			{
				Admob.bannerView.Destroy();
			}
		}
	}
}
