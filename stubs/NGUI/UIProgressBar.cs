// Stand-in for NGUI: progress bar and slider keep a value in 0..1, snapped to numberOfSteps when set.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	public int numberOfSteps;
	// Called after every change of value, and once when the bar starts (as NGUI's onChange does).
	public System.Action onChange;
	float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (numberOfSteps > 1) v = Mathf.Round(v * (numberOfSteps - 1)) / (numberOfSteps - 1);
			if (v == mValue) return;
			mValue = v;
			if (onChange != null) onChange();
		}
	}

	protected virtual void Start() { if (onChange != null) onChange(); }
}

public class UISlider : UIProgressBar
{
	public float sliderValue { get { return value; } set { this.value = value; } }
}
