/*
 * The root that popups are added under (NGUITools.AddChild_NoCreateObject), found through a static like HUD Text's HUDRoot.
 */
using UnityEngine;

public class HUDRoot_Popup : MonoBehaviour {

	public static GameObject go;

	void Awake () { go = gameObject; }
}
