/*
 * Plus and minus button handlers that step a UISlider's value, taking the slider from this object
 * when none is assigned.
 */
using UnityEngine;

[RequireComponent(typeof(UISlider))]
public class RnMUI_Slider_Buttons : MonoBehaviour {

	public UISlider bar;
	
	// Use this for initialization
	void Start () {
		if(bar == null)
		{
			bar = GetComponent<UISlider>();
		}
	}
	
	public void OnClickPlus()
	{
		if(bar == null)
		{
			return;
		}
		
		// With more than one step set, a click moves one notch of 1/(steps-1), so 5 steps gives 0.25;
		// otherwise it moves 0.1.
		if(bar.numberOfSteps > 1)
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
		
		if(bar.numberOfSteps > 1)
		{
			bar.value = bar.value - (1f / (bar.numberOfSteps - 1));	
		}
		else
		{
			bar.value = bar.value - .1f;	
		}
	}
}
