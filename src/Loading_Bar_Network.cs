using UnityEngine;

public class Loading_Bar_Network : MonoBehaviour {

	public UISlider slider;

	float fTime;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		fTime += Time.deltaTime;
		if(fTime >= 1) {
			fTime = 0;
		}

		slider.sliderValue = fTime;
	}
}
