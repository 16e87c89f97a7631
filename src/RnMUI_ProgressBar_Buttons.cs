/*
 * Plus and minus button handlers that step a UIProgressBar's value, taking the bar from this
 * object when none is assigned.
 */
using UnityEngine;

[RequireComponent(typeof(UIProgressBar))]
public class RnMUI_ProgressBar_Buttons : MonoBehaviour {

	public UIProgressBar bar;

	// Use this for initialization
	void Start () {
		if(bar == null)
		{
			bar = GetComponent<UIProgressBar>();
		}
	}

	public void OnClickPlus()
	{
		if(bar == null)
		{
			return;
		}

		// With numberOfSteps set, a click moves one notch of 1/(steps-1), so 5 steps gives 0.25;
		// otherwise it moves 0.1.
		if(bar.numberOfSteps > 0)
		{
			bar.value = bar.value + (1f / (bar.numberOfSteps - 1));	
		}
		else
		{
			bar.value = bar.value + .1f;	
		}
	}

	public void OnClickMinus()
	{
		if(bar == null)
		{
			return;
		}
		
		if(bar.numberOfSteps > 0)
		{
			bar.value = bar.value - (1f / (bar.numberOfSteps - 1));	
		}
		else
		{
			bar.value = bar.value - .1f;	
		}
	}
}
