/*
 * Holds a howl message in two languages, indexed in Start.
 */
using UnityEngine;

public class Howl_String : MonoBehaviour
{
	public string[] characters;

	// Use this for initialization
	void Start ()
	{
		characters = new string[] {
				//0
				"동료들을 부르고 있습니다.",
				"呼喚同伴中"
		};

	}

}
