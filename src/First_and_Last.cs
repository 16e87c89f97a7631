/*
 * Fills three labels with a message translated for the device's system language, then after eight
 * seconds asks a Move_Scene handler on the same object to load the scene named in move_scene.
 */
using UnityEngine;
using System.Collections;

public class First_and_Last : MonoBehaviour {

	public string move_scene;
	/// <summary>
	/// Needs at least three entries, because Set_Label writes indices 0 to 2.
	/// </summary>
	public UILabel[] label;

	void Start () {
		Set_Label();
		StartCoroutine(Move());
	}

	void Set_Label() {
		// Unlike End, this uses the device language rather than a saved setting. Each branch sets
		// the same three lines in order, and any language not listed, such as Chinese, gets the
		// English text.
		if(Application.systemLanguage == SystemLanguage.Korean) {
			label[0].text = "당신은 강인한 영혼을 가지고 있다.";
			label[1].text = "잠들어있는 전사의 피를 깨워라.";
			label[2].text = "그리고 싸워라. 당신은 절대 평범한 사람이 아니다.";
		} else if (Application.systemLanguage == SystemLanguage.English) {
			label[0].text = "You have a strong spirit.";
			label[1].text = "Awake your hidden worrier spirit."; 
			label[2].text = "Fight, You are not an ordinary person.";
		} else if (Application.systemLanguage == SystemLanguage.French) {
			
			label[0].text = "Vous avez un esprit fort.";
			label[1].text = "Reveillez votre esprit cache."; 
			label[2].text = "Aller ! Vous n'etes pas une personne ordinaire.";
		} else if (Application.systemLanguage == SystemLanguage.Russian) {
			
			label[0].text = "У вас сильный дух.";
			label[1].text = "Пробудите в себе скрытый дух воина."; 
			label[2].text = "Вы ? не обычный персонаж";
		} else if (Application.systemLanguage == SystemLanguage.Italian) {
			
			label[0].text = "Hai un animo forte.";
			label[1].text = "Desta il tuo spirito guerriero interiore."; 
			label[2].text = "Combatti, non sei una persona qualunque";
		} else if (Application.systemLanguage == SystemLanguage.Spanish) {
			
			label[0].text = "Tiene un espiritu fuerte.";
			label[1].text = "Despierte su espiritu de guerrero oculto."; 
			label[2].text = "Luche. Usted no es una persona normal";
		} else if (Application.systemLanguage == SystemLanguage.German) {
			
			label[0].text = "Sie haben starke Seele.";
			label[1].text = "In Ihren Blut gibt es schlafenden Kriege."; 
			label[2].text = "Nimm Kampf. Sie sind nicht normaler Mensch.";
		} else if (Application.systemLanguage == SystemLanguage.Portuguese) {
			
			label[0].text = "Voce tem um espirito forte.";
			label[1].text = "Acorde este espirito escondido de guerreiro."; 
			label[2].text = "Lute, voce nao e uma pessoa comum";
		} else if (Application.systemLanguage == SystemLanguage.Turkish) {
			
			label[0].text = "Güçlü bir ruha sahipsin.";
			label[1].text = "İçindeki gizli savaşçı ruhu uyandır."; 
			label[2].text = "Savaş. Sen sıradan biri değilsin";
		} else if (Application.systemLanguage == SystemLanguage.Japanese) {
			
			label[0].text = "あなたは強い精神の持ち主です。";
			label[1].text = "隠されし戦士精神を目覚めさ"; 
			label[2].text = "いざ戦いへあなたは選ばれし者なのです。";
		} else {
			label[0].text = "You have a strong spirit.";
			label[1].text = "Awake your hidden worrier spirit."; 
			label[2].text = "Fight, You are not an ordinary person.";
		}
	}

	IEnumerator Move() {
		// The wait starts at Start, so the labels stay on screen for eight seconds before the
		// scene change is requested.
		yield return new WaitForSeconds(8f);
		this.gameObject.SendMessage("Move_Scene", move_scene, SendMessageOptions.DontRequireReceiver);
	}
}
