using UnityEngine;

public class CharacterHUD : MonoBehaviour
{
	public bool onOff_Flag = true;
}
