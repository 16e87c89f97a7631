using UnityEngine;

public class CharacterHUD : MonoBehaviour
{
	public bool onOff_Flag = true;

	// The HUD switch (CharacterHUD_Switch.CharacterHUD_OnOff): this object's widgets are drawn only while it is on.
	void LateUpdate ()
	{
		foreach( UIWidget widget in GetComponentsInChildren<UIWidget>(true) )
			widget.enabled	=	onOff_Flag;
	}
}
