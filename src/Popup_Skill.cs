/*
 * Fills a hero-recommendation notice with a congratulation text picked by the device's system
 * language, falling back to English, and adds a sender line; Obj_Destroy removes the popup
 * immediately.
 */
using UnityEngine;

public class Popup_Skill : MonoBehaviour 
{
	// Use this for initialization
	void Start () {
	
	}
	public UILabel label_notice;
	public UILabel label_From;
	
	void Set_Label()
	{
		// Without a notice label nothing is localized, but Set_Sender still goes on to fill the
		// sender line.
		if(label_notice==null)
			return;
		
		if(Application.systemLanguage == SystemLanguage.Korean)
		{
			label_notice.SetText("축하합니다. 영웅으로 추천을 받았습니다.");
		}
		
		else if(Application.systemLanguage == SystemLanguage.French )
		{
			label_notice.SetText("Félicitations. Vous êtes considéré comme un héros.");
		}
		else if(Application.systemLanguage == SystemLanguage.Russian  )
		{
			label_notice.SetText("Поздравляем. Вы рекомендованы в герои.");
		}
		else if(Application.systemLanguage == SystemLanguage.Italian )
		{
			label_notice.SetText("Congratulazioni. Sei riconosciuto come un eroe.");
		}
		else if(Application.systemLanguage == SystemLanguage.Spanish  )
		{
			label_notice.SetText("Enhorabuena. Ha sido recomendado como héroe.");
		}
		else if(Application.systemLanguage == SystemLanguage.German )
		{
			label_notice.SetText("Gratuliert. Sie wurden als Held empfohlen.");
		}
		else if(Application.systemLanguage == SystemLanguage.Portuguese )
		{
			label_notice.SetText("Parabéns. Você é recomendado como herói.");
		}
		else if(Application.systemLanguage == SystemLanguage.Turkish  )
		{
			label_notice.SetText("Tebrikler. Kahraman olarak önerildiniz.");
		}
		else if(Application.systemLanguage == SystemLanguage.Japanese  )
		{
			label_notice.SetText("おめでとう！ヒーローとしての人生が幕を開けた！"	);		
		}
		else
		{
			// Every language not matched above, English included, gets this text.
			label_notice.SetText("Congratulations. You are recommended as a hero.");	
		}
			
	}
	
	/// <summary>
	/// Refreshes the notice text first, then writes the sender as "From: " plus the id, so id "abc"
	/// gives "From: abc".
	/// </summary>
	void Set_Sender(string id)
	{
		Set_Label();
		if(label_From!=null)
			label_From.text = "From: "+id;
	}
	
	public void Obj_Destroy()
	{
		DestroyImmediate(this.gameObject);
	}
}
