/*
 * When the NETWORK preference is nonzero, downloads a server info XML once at Start. It takes the
 * first COUNT child under any ROOM element and saves it as the "ROOM COUNT" preference; a failed
 * download is only logged.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

public class LoadXML : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Debug.Log("NETWORK: " +  PlayerPrefs.GetInt("NETWORK"));
		if(PlayerPrefs.GetInt("NETWORK") == 0) {
			return;
		}
		StartCoroutine("StartLoadXML");
	}
	
	IEnumerator StartLoadXML(){
		string url = "http://www.content-host.example/LifeOfBlackTiger/Info/ServerInfo.xml";
		WWW www = new WWW(url);
		
		yield return www;
		
        if (www.error == null)
		{			
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;
	
			xmlDoc.LoadXml(www.text.Trim());
			XmlNodeList levelsList = xmlDoc.GetElementsByTagName("ROOM");
						
			foreach (XmlNode levelInfo in levelsList)
			{
				XmlNodeList levelcontent = levelInfo.ChildNodes;
				foreach (XmlNode levelsItens in levelcontent)
				{
					if(levelsItens.Name == "COUNT") {
						int count = System.Convert.ToInt16 (levelsItens.InnerText);
						PlayerPrefs.SetInt("ROOM COUNT", count);
						Debug.Log("ROOM COUNT: " + count);
						// yield break ends the coroutine at the first COUNT, so later ROOM
						// elements are never read. ToInt16 throws on text that is not a whole
						// number from -32768 to 32767.
						yield break;
					}
				}
			}
		}
		else {
			Debug.Log("ERROR: " + www.error);
		}		
	}
}
