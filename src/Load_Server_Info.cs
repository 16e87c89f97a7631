/*
 * Loads startup configuration on mobile. It quits on any platform other than Android, iPhone and
 * the macOS editor, then fills the EncryptedPlayerPrefs key table and saves the built-in versions.
 * It then fetches a server XML and reads each known child of a FORCE_ONLINE element: version
 * values are compared with the running platform's build version, and a higher server value opens
 * an update popup. Ad, performance and point-limit values are saved as encrypted preferences.
 * end_flag turns true when the coroutine reaches its end, whether or not the download succeeded.
 */
using UnityEngine;
using System.Collections;
using System.Xml;


public class Load_Server_Info : MonoBehaviour
{
	/// <summary>
	/// These are the build's own versions. On Android, a local 1.0 against a server 1.1 opens the
	/// popup; 1.0 against 1.0 does not.
	/// </summary>
	public float SERVER_VERSION_ANDROID = 1.0f;
	public float SERVER_VERSION_IOS = 1.0f;
	
	public int unity3d_ads;
	public int admob_institial;
	public int admob_banner;
	
	public bool end_flag;
	
	public bool Popup_Server_flag;
	// Use this for initialization
	void Start ()
	{
		// The check runs before anything is stored, so unsupported platforms write no preferences.
		if(Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.OSXEditor) {
			Application.Quit ();
			return;
		}
		
		EncryptedPlayerPrefs.keys = new string[21];
		EncryptedPlayerPrefs.keys[0] = "PREFS_KEY_PLACEHOLDER_0";
		EncryptedPlayerPrefs.keys[1] = "PREFS_KEY_PLACEHOLDER_1";
		EncryptedPlayerPrefs.keys[2] = "PREFS_KEY_PLACEHOLDER_2";
		EncryptedPlayerPrefs.keys[3] = "PREFS_KEY_PLACEHOLDER_3";
		EncryptedPlayerPrefs.keys[4] = "PREFS_KEY_PLACEHOLDER_4";
		EncryptedPlayerPrefs.keys[5] = "PREFS_KEY_PLACEHOLDER_5";
		EncryptedPlayerPrefs.keys[6] = "PREFS_KEY_PLACEHOLDER_6";
		EncryptedPlayerPrefs.keys[7] = "PREFS_KEY_PLACEHOLDER_7";
		EncryptedPlayerPrefs.keys[8] = "PREFS_KEY_PLACEHOLDER_8";
		EncryptedPlayerPrefs.keys[9] = "PREFS_KEY_PLACEHOLDER_9";
		EncryptedPlayerPrefs.keys[10] = "PREFS_KEY_PLACEHOLDER_10";
		EncryptedPlayerPrefs.keys[11] = "PREFS_KEY_PLACEHOLDER_11";
		EncryptedPlayerPrefs.keys[12] = "PREFS_KEY_PLACEHOLDER_12";
		EncryptedPlayerPrefs.keys[13] = "PREFS_KEY_PLACEHOLDER_13";
		EncryptedPlayerPrefs.keys[14] = "PREFS_KEY_PLACEHOLDER_14";
		EncryptedPlayerPrefs.keys[15] = "PREFS_KEY_PLACEHOLDER_15";
		EncryptedPlayerPrefs.keys[16] = "PREFS_KEY_PLACEHOLDER_16";
		EncryptedPlayerPrefs.keys[17] = "PREFS_KEY_PLACEHOLDER_17";
		EncryptedPlayerPrefs.keys[18] = "PREFS_KEY_PLACEHOLDER_18";
		EncryptedPlayerPrefs.keys[19] = "PREFS_KEY_PLACEHOLDER_19";
		EncryptedPlayerPrefs.keys[20] = "PREFS_KEY_PLACEHOLDER_20";
		
		// Written before the download, so the stored versions match the build even when the
		// request fails.
		EncryptedPlayerPrefs.SetFloat ("SERVER_VERSION_ANDROID", SERVER_VERSION_ANDROID);
		EncryptedPlayerPrefs.SetFloat ("SERVER_VERSION_IOS", SERVER_VERSION_IOS);
		
		Debug.Log("SERVER_VERSION_ANDROID: " + EncryptedPlayerPrefs.GetFloat ("SERVER_VERSION_ANDROID"));
		Debug.Log("SERVER_VERSION_IOS: " + EncryptedPlayerPrefs.GetFloat ("SERVER_VERSION_IOS"));
		
		StartLoad();
	}
	
	public void StartLoad() {
		StartCoroutine("StartLoadXML");
	}
	
	IEnumerator StartLoadXML(){
		string url = "http://www.content-host.example/4Force_Online/Force_Online_ServerInfo.xml";
		WWW www = new WWW(url);
		
		yield return www;
		
		if (www.error == null)
		{			
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;
			// A parse failure is only logged, and processing continues with whatever the document
			// holds, so end_flag is still set.
			try {
				xmlDoc.LoadXml(www.text.Trim());
			}
			catch (System.Exception ex) {
				Debug.Log("StartLoadXML Error: " + ex);
			}			
			XmlNodeList levelsList = xmlDoc.GetElementsByTagName("FORCE_ONLINE");
			int count = 0;
						
			foreach (XmlNode levelInfo in levelsList)
			{
				XmlNodeList levelcontent = levelInfo.ChildNodes;
				foreach (XmlNode levelsItens in levelcontent)
				{
					if(levelsItens.Name == "SERVER_VERSION_ANDROID") {
						// InvariantCulture makes "1.1" parse with a dot as the decimal point,
						// whatever the device locale.
						float server_version_android = System.Convert.ToSingle (levelsItens.InnerText, System.Globalization.CultureInfo.InvariantCulture);
						Debug.Log("SERVER_VERSION_ANDROID: " + server_version_android);
						if(Application.platform == RuntimePlatform.Android) {
							// Only a strictly higher server version triggers the popup, and each
							// matching element opens another one.
							if(server_version_android > SERVER_VERSION_ANDROID) {
								Popup_Update();
							}
						}
					}
					else if(levelsItens.Name == "SERVER_VERSION_IOS") {
						float server_version_ios = System.Convert.ToSingle (levelsItens.InnerText, System.Globalization.CultureInfo.InvariantCulture);
						Debug.Log("SERVER_VERSION_IOS: " + server_version_ios);
						if(Application.platform == RuntimePlatform.IPhonePlayer) {
							if(server_version_ios > SERVER_VERSION_IOS) {
								Popup_Update();
							}
						}
					}
					else if(levelsItens.Name == "UNITY3D_ADS") {
						// ToInt16 accepts only whole numbers from -32768 to 32767. An exception
						// here stops the coroutine before end_flag is set.
						unity3d_ads = System.Convert.ToInt16 (levelsItens.InnerText);
						Debug.Log("UNITY3D_ADS: " + unity3d_ads);
						EncryptedPlayerPrefs.SetInt ("UNITY3D_ADS_FLAG", unity3d_ads);
					}
					else if(levelsItens.Name == "ADMOB_INTERTITIAL") {
						admob_institial = System.Convert.ToInt16 (levelsItens.InnerText);
						Debug.Log("ADMOB_INTERTITIAL: " + admob_institial);
						EncryptedPlayerPrefs.SetInt ("ADMOB_INTERTITIAL_FLAG", admob_institial);
					}
					else if(levelsItens.Name == "ADMOB_BANNER") {
						admob_banner = System.Convert.ToInt16 (levelsItens.InnerText);
						Debug.Log("ADMOB_BANNER: " + admob_banner);
						EncryptedPlayerPrefs.SetInt ("ADMOB_BANNER_FLAG", admob_banner);
					}
					else if(levelsItens.Name == "SERVER_PERFORMANCE") {
						int SERVER_PERFORMANCE = System.Convert.ToInt16 (levelsItens.InnerText);
						Debug.Log("SERVER_PERFORMANCE: " + SERVER_PERFORMANCE);
						EncryptedPlayerPrefs.SetInt ("SERVER_PERFORMANCE", SERVER_PERFORMANCE);
					}
					else if(levelsItens.Name == "HACK_FREE_MAX_POINT") {
						// Parsed as a 64-bit integer but stored as a float, which holds whole
						// numbers exactly only up to 16,777,216; for example, 16,777,217 is stored
						// as 16,777,216.
						float HACK_FREE_MAX_POINT = System.Convert.ToInt64 (levelsItens.InnerText);
						Debug.Log("HACK_FREE_MAX_POINT: " + HACK_FREE_MAX_POINT);
						EncryptedPlayerPrefs.SetFloat ("HACK_FREE_MAX_POINT", HACK_FREE_MAX_POINT);
					}
				}
			}
		}
		else {
			Debug.Log("ERROR: " + www.error);
		}
		
		// Set after a successful download and after a failed one alike.
		end_flag = true;
	}
	
	void Popup_Update() {
		// Popup_Server_flag is set before the popup prefab is created and attached under
		// HUDRoot_Popup.go.
		Popup_Server_flag = true;
		
		GameObject _prefab = Instantiate(Resources.Load("Popup_Server"), Vector3.zero, Quaternion.identity) as GameObject;
		NGUITools.AddChild_NoCreateObject(HUDRoot_Popup.go, _prefab);
	}
}
