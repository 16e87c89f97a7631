/*
 * Fills the notice label with a review request chosen by the device's system language when the
 * pop-up starts, then handles its two buttons: one opens the store page and the other removes the
 * pop-up.
 */
using UnityEngine;

public class _Popup_Review : MonoBehaviour {
	public UILabel label_notice;
	
	void Start () {
		Set_Label();
	}
	
	/// <summary>
	/// Checks the system language against nine languages in turn, and any language not listed falls
	/// through to the English text.
	/// </summary>
	private void Set_Label(){
		if( Application.systemLanguage == SystemLanguage.Korean ){
			label_notice.SetText("리뷰를 남겨주시면 좋은 게임을 만드는데 많은 도움이 됩니다.");
		}else if( Application.systemLanguage == SystemLanguage.French ){
			label_notice.SetText("Vos commentaires nous seront d’une grande aide");
		}else if( Application.systemLanguage == SystemLanguage.Russian ){
			label_notice.SetText("Ваш отзыв будет очень полезен для создания хорошей игры.");
		}else if( Application.systemLanguage == SystemLanguage.Italian ){
			label_notice.SetText("La tua recensione sarà di grande aiuto per creare un gran gioco.");
		}else if( Application.systemLanguage == SystemLanguage.Spanish ){
			label_notice.SetText("Su revisión será una gran ayuda para crear un buen juego");
		}else if( Application.systemLanguage == SystemLanguage.German ){
			label_notice.SetText("Mit Ihrem Bericht können wir das Spiel verbessern.");
		}else if( Application.systemLanguage == SystemLanguage.Portuguese ){
			label_notice.SetText("Seu comentário será uma grande ajuda para criar um bom jogo.");
		}else if( Application.systemLanguage == SystemLanguage.Turkish ){
			label_notice.SetText("İyi bir oyun oluşturmak için görüşleriniz çok önemlidir.");
		}else if( Application.systemLanguage == SystemLanguage.Japanese ){
			label_notice.SetText("あなたからのレビューは素晴らしいゲームを生み出すのに役立ちます。");
		}else{
			label_notice.SetText("Your review will be a great help to create a good game.");
		}
	}
	
	/// <summary>
	/// Opens the store page through a market URL scheme, and the pop-up stays on screen afterwards.
	/// </summary>
	public void Button_Yes(){
		Application.OpenURL("market://details?id=com.lanmeVan.ForceOnline");
	}
	
	public void Button_No(){
		// Removes the whole pop-up object at once rather than at the end of the frame.
		DestroyImmediate(gameObject);
	}
}
