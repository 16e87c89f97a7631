/*
 * Loads sceneName when an OnProgress call finds the linked bar at or above requiredValue; the
 * first call is always ignored.
 */
using UnityEngine;

public class RnMUI_LoadScene : MonoBehaviour {
	public string sceneName;
	public UIProgressBar bar;
	public float requiredValue = 1f;
	public bool ignoreFirst = true;

	public void LoadScene()
	{
		Application.LoadLevel(sceneName);
	}

	public void OnProgress()
	{
		if(ignoreFirst)
		{
			ignoreFirst = false;
			return;
		}

		if(bar!=null && bar.value >= requiredValue)
		{
			LoadScene();
		}
	}
}
