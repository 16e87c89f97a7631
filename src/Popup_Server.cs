/*
 * Shows a localized update-required message: Start deactivates the scene object named Buttons and
 * writes the text into this popup's Label Content child, and Button_Yes opens the store page when
 * running on Android.
 */
using UnityEngine;

public class Popup_Server : MonoBehaviour 
{
	GameObject Buttons;
	UILabel label;

	// Use this for initialization
	void Start () 
	{
		// GameObject.Find searches the whole scene by name and finds only active objects; when
		// nothing is found, the deactivation is skipped.
		Buttons = GameObject.Find("Buttons");

		if(Buttons)
		{
            Buttons.SetActive(false);
		}

		// The label is looked up under this popup's own transform, not across the scene.
		label = transform.Find("Label Content").GetComponent<UILabel>();
		if( Application.systemLanguage == SystemLanguage.Korean) {
			label.SetText("새로운 버전이 등록되었습니다. 업데이트 하시기 바랍니다.");
		} else if( Application.systemLanguage == SystemLanguage.English) {
			label.SetText("A new version is available now. Please update your application.");
		} else if( Application.systemLanguage == SystemLanguage.French) {
			label.SetText("Une nouvelle version est désormais disponible. Merci de faire cette mise à jour.");
		} else if( Application.systemLanguage == SystemLanguage.Russian) {
			label.SetText("Новая версия зарегистрирована.Обновите,пожалуста.");
		} else if( Application.systemLanguage == SystemLanguage.Italian) {
			label.SetText("Una versione nuova del gioco è adesso disponibile. Vi preghiamo di aggiornare la vostra applicazione.");
		} else if( Application.systemLanguage == SystemLanguage.Spanish) {
			label.SetText("Nueva version ha sido registrada. Favor de actualizar.");
		} else if( Application.systemLanguage == SystemLanguage.German) {
			label.SetText("Neue Version erstellt. Bitte machen Sie Update.");
		} else if( Application.systemLanguage == SystemLanguage.Portuguese) {
			label.SetText("Uma nova versão já está disponível. Por favor, atualize seu aplicativo.");
		} else if( Application.systemLanguage == SystemLanguage.Turkish) {
			label.SetText("Yeni sürüm yüklenmiştir. Lütfen güncelleyiniz");
		} else if( Application.systemLanguage == SystemLanguage.Chinese) {
			label.SetText("熱呼呼的新版已經上架囉! 請更新遊戲吧");
		}
		else {
			label.SetText("A new version is available now. Please update your application.");
		}

		
		
		
	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	public void Button_Yes()
	{
		// The market page is opened only when the player runs on Android.
		if(Application.platform == RuntimePlatform.Android)
		{
			Application.OpenURL("market://details?id=com.lanmeVan.ForceOnline");//GooglePlay			
		}else if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			//Apple
		}		
	}

}
