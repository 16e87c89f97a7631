/*
 * Shows a half-transparent overlay when StartBlood is called, waits timeUntilFade seconds, then
 * fades it out each frame and hides it.
 */
using UnityEngine;

public class Blood : MonoBehaviour 
{
	public float clearThreshold;
	
	public float timeUntilFade = 0.5f;
    public float fadeLerpConstant = 0.01f;

    /// <summary>
    /// A value of 0 means waiting; 1 means fading.
    /// </summary>
    private int state = 0;
    private float counter;
    private Color colOpacity;
	public bool start_flag = false;
	
    void Awake()
    {
		colOpacity = renderer.material.color;
		renderer.enabled = false;
        counter = timeUntilFade;
    }

    void Update()
    {
		if(!start_flag)
		{
			return;
		}
		switch(state)
		{
			case 0:
				counter -= Time.deltaTime;
				if(counter < 0)
				{
					state = 1; 
				}
			break;
			
			case 1:
				// Each frame the alpha keeps 99% of its value at the default constant, so it falls
				// from 0.5 to 0.1 in about 161 frames.
				renderer.material.color = Color.Lerp(renderer.material.color, Color.clear, fadeLerpConstant);
				if(renderer.material.color.a <= 0.1)
				{
					start_flag = false;
					renderer.enabled = false;
				}
			break;
		}
    }
	
	void StartBlood()
	{
		// Calls made while the overlay is already showing are ignored.
		if(start_flag)
		{
			return;
		}
		colOpacity.a = 0.5f;
		renderer.material.SetColor ("_Color", colOpacity);
		state = 0;
		start_flag = true;
		renderer.enabled = true;
		counter = timeUntilFade;
	}
}
