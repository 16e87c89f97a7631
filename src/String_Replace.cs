/*
 * Holds a word list set in `Start`. It can report whether text contains any listed word, or strip
 * every listed word out of the text.
 */
using UnityEngine;

public class String_Replace : MonoBehaviour {

	public string[] characters;

	void Start () {
		// Includes "/", so `Replace_String` also removes slashes.
		characters = new string[]{"/", "fuck", "shit", "cunt", "crap", "damn", "bitch", "asshole", "dick", "sex",
			"pussy", "bollocks", "bastard", "frak", "suck", "stupid",
			"puto", "Maricón", "Pendejo", "Mierda", "Cabron",
			"Arschloch", "Blvde", "scheißegal", "Möpse", "Bloede", "Drogado",
			"Merda",
			"Заткнись", "иди на хуй", "соси хуй", "govno"};
	}

	void Update () {

	}

	public bool Search_String(string text){
		bool returnValue = false;
		for(int i = 0; characters.Length > i; i++){			
			// Each word is lowercased but the text is not, so only lowercase occurrences in the
			// text match.
			returnValue = text.Contains(characters[i].ToLower());
			if(returnValue){
				break;
			}		
		}

		return returnValue;
	}

	public string Replace_String(string text){
		string returnValue = text;
		for(int i = 0; characters.Length > i; i++){			
			// Words are removed in list order, so removing one word can join text into another
			// match.
			returnValue = Check_Replace(returnValue, characters[i].ToLower());
		}
		
		return returnValue;
	}

	string Check_Replace(string compare_0, string compare_1){
		return compare_0.Replace(compare_1, string.Empty);
	}

}
