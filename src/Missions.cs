/*
 * Shows a mission briefing and then starts the chosen mission. On Start, the component reads the
 * saved game mode from PlayerPrefs, picks a mission index from the matching key (or 999 for any
 * other mode) and hands it to Set_Mission. Set_Mission records the index in _mission and writes a
 * localized title and description into two NGUI labels, chosen by the saved language.
 * MissionButton_Close later reads that same index back, writes it and related flags into
 * PlayerPrefs, and asks the main camera's object to change scene. MissionButton_Back only requests
 * the main menu scene. Start must run before Close for _mission to hold the saved index.
 */
using UnityEngine;

/// <summary>
/// Briefing component. The content and title labels have to be assigned in the Inspector, because
/// Set_Mission writes to both of them for every index it handles. Apart from these serialized
/// references, its only state is the mission index.
/// </summary>
public class Missions : MonoBehaviour {
	/// <summary>
	/// Index of the mission shown in the briefing. Unity serializes it because it is public, but
	/// Start replaces any Inspector value, since Set_Mission assigns it before anything else.
	/// Indexes 0 to 38 have story text and 999 has multi-mode text. Any other value is still stored
	/// here and later written to PLAY_MISSION, even though no text matches it.
	/// </summary>
	public int _mission;

	/// <summary>
	/// Receives the longer mission description. Some strings contain \n for explicit line breaks,
	/// and one contains NGUI colour tags. How those appear depends on the label's layout and on
	/// whether it accepts markup.
	/// </summary>
	public UILabel content;
	/// <summary>
	/// Receives the short mission name. Some titles repeat within a language (the Korean titles for
	/// 1 and 31 are identical, and so are those for 9 and 37), so the title cannot identify a
	/// mission; _mission does.
	/// </summary>
	public UILabel title;
	public UISprite img_content;

	/// <summary>
	/// Unity calls Start once, before this component's first Update, so the labels are filled when
	/// the briefing opens. Start maps the saved game mode to a mission index: mode 0 reads MISSION,
	/// mode 1 reads OPEN_MISSION, and every other value, negative numbers included, selects 999.
	/// For example, GAME_TYPE 1 with OPEN_MISSION 12 leads to Set_Mission(12).
	/// </summary>
	void Start(){
		// PlayerPrefs.GetInt returns 0 when the key does not exist. So with no GAME_TYPE saved,
		// this takes the MISSION branch, and if MISSION is also absent the briefing shows mission
		// 0.
		int game_type = PlayerPrefs.GetInt("GAME_TYPE");
		// Only 0 and 1 are tested with equality. There is no range check, so values like 2, 7 or
		// -1 all end up in the final else and show the multi-mode text.
		if (game_type == 0)
			Set_Mission (PlayerPrefs.GetInt("MISSION"));
		else if (game_type == 1)
			Set_Mission (PlayerPrefs.GetInt("OPEN_MISSION"));
		else
			Set_Mission(999);
		// This log runs after Set_Mission, so in the console the language line from Set_Mission
		// appears before the game type line.
		Debug.Log("Missions game_type: " + game_type);
	}

	/// <summary>
	/// Looks up text by two keys: language first, then mission index, with one nested if/else chain
	/// per language. Each of the seven language blocks covers the same indexes, 0 through 38 plus
	/// 999, and a match assigns exactly one title and one content string. An index outside that set
	/// matches nothing, so both labels keep their earlier text, such as whatever was typed into
	/// them in the editor.
	/// </summary>
	void Set_Mission(int mission) {
		// Stored before any lookup, so MissionButton_Close still launches the requested index even
		// when no text branch matches it.
		_mission = mission;
		// PlayerPrefs.GetString returns an empty string for a missing key. An empty string matches
		// none of the named languages, so it falls through to the final English block.
		string language = PlayerPrefs.GetString("LANGUAGE");
		// Logs the raw saved value. An empty result here explains why the English block was used.
		Debug.Log("Missions language: " + language);
		// Languages are matched by the enum member's name as text, with case-sensitive equality.
		// The saved value must be exactly Korean, German, French, Turkish, Spanish or Russian;
		// anything else, including English or a lower-case spelling, reaches the last else block.
		// The blocks are tried in that order, so Russian is found after six string comparisons.
		if (language == SystemLanguage.Korean.ToString()) {
			// Korean texts. In each language block the index checks run in ascending order and
			// stop at the first match. Mission 38 matches after 39 comparisons and 999 after
			// forty.
			if (mission == 0) {
				title.text = "이야기의 시작";
				// Index 0 is also handled specially by MissionButton_Close, which resets STEP and
				// requests the Text scene for it instead of the Loading scene.
				content.text = "카메라 조작법과 흑호의 공격/이동 방법을 배우고 얼음계곡을 지나간 인간들과 사냥개를 쫒아가라.";
			} else if (mission == 1) {
				title.text = "인간사냥";
				// The Korean descriptions use \n between sentences, so each sentence starts its
				// own line on the label. The other six language blocks contain no \n and rely on
				// the label's width and overflow settings to wrap.
				content.text = "인간들이 얼음이 된 강위에서 잠시 쉬고 있다. \n인간들과 사냥개를 사냥해라.";
			} else if (mission == 2) {
				title.text = "산양사냥";
				content.text = "숲 속에 맛있는 산양 두마리가 돌아다니고 있다. \n산양 두마리를 사냥하고 잡아먹자.";
			} else if (mission == 3) {
				title.text = "늑대사냥";
				content.text = "어리석은 늑대들이 나의 구역에서 사냥을 하려고 한다. \n오늘은 너희 늑대들의 피를 봐야겠다. \n늑대들을 죽여라.";
			} else if (mission == 4) {
				title.text = "늑대의 피냄새";
				content.text = "바람을 타고 여기 저기에서 늑대들의 냄새가 난다. \n별로 대수롭지는 않지만 자세히 알아봐야겠다. \n냄새가 나는 곳을 찾아보자.";
			} else if (mission == 5) {
				title.text = "사슴사냥";
				content.text = "요즘은 늑대들을 신경쓰느라 피곤했다. \n몸에 좋은 사슴을 사냥해야 겠다. \n사슴을 사냥하러 가자.";
			} else if (mission == 6) {
				title.text = "늑대들과의 싸움";
				content.text = "오늘은 몇일전보다 늑대들의 피냄새로 진동을 한다. \n이제는 참을 수 없다. \n보이는 모든 늑대들을 죽여라.";
			} else if (mission == 7) {
				title.text = "늑대들의 분노";
				content.text = "늑대 동료들의 죽음에 분노한 늑대들의 보스와 부하들이 나를 죽이기 위해 찾아왔다. \n그 수가 많기는 하지만 나는 결코 물러서지 않겠다. \n정해진 시간까지 살아남아라.";
			} else if (mission == 8) {
				title.text = "만남";
				content.text = "어디선가 나타나 나를 도와주는 암컷 호랑이. \n암컷 호랑이와 같이 보스 늑대를 처리하자.";
			} else if (mission == 9) {
				title.text = "암컷 호랑이";
				content.text = "암컷 호랑이는 나를 구해준 후 유유히 자기 길을 걸어간다. \n암컷 호랑이가 멀어지지 않도록 뒤를 따라가라.";
			} else if (mission == 10) {
				title.text = "코뿔소 사냥";
				content.text = "암컷 호랑이에게서 운명이 느껴진다. \n용감함을 보여주기 위해 코뿔소를 사냥하여 가져다 주자. 무리지은 코뿔소는 위험하니 한마리를 유인하여 사냥하자.";
			} else if (mission == 11) {
				title.text = "샤모아 영양사냥";
				content.text = "이번에는 암컷호랑이의 호감을 얻기 위해서 샤모아영양을 사냥하여 암컷 호랑이 앞에 가져다 주자.";
			} else if (mission == 12) {
				title.text = "행복한 사냥";
				content.text = "오늘은 태어나서 처음으로 느껴보는 행복한 날이다. \n처음으로 혼자가 아니라 암컷 호랑이와 같이 사냥을 나가기 때문이다. \n가벼운 마음으로 암컷호랑이와 같이 토끼를 사냥하자.";
			} else if (mission == 13) {
				title.text = "기린사냥";
				content.text = "암컷 호랑이와의 다정한 시간들이 행복하다. \n오늘은 암컷 호랑이가 기린을 사냥하자고 한다. \n암컷 호랑이를 위해 기린을 같이 사냥하러 가자.";
			} else if (mission == 14) {
				title.text = "물소사냥";
				content.text = "사냥구역에 물소떼가 이동중에 잠시 쉬고 있다.\n물소떼를 사냥하자.";
			} else if (mission == 15) {
				title.text = "물고기사냥";
				content.text = "암컷호랑이의 몸상태가 좋지 않은것 같다. \n암컷호랑이의 몸보신을 위해서 물고기를 사냥하자.";
			} else if (mission == 16) {
				title.text = "멧돼지사냥";
				content.text = "오늘은 암컷 호랑이에게 멧돼지고기를 먹여야겠다. \n멧돼지들이 모여있는 곳에는 멧돼지 보스도 있으니 처리하고 사냥하자.";
			} else if (mission == 17) {
				title.text = "독수리사냥";
				content.text = "오늘은 특별한 사냥을 하려고 한다. \n산꼭대기에 올라가 지정된 위치에서 기다리면 독수리 한마리가 지나갈 것이다. \n독수리를 사냥하고 암컷 호랑이에게 가져다 주자.";
			} else if (mission == 18) {
				title.text = "새로운 가족";
				content.text = "오늘은 최고의 날이다. \n나의 암컷 호랑이가 임신을 했다. \n임신한 암컷 호랑이를 위해서 영양가 높은 먹잇감을 사냥하자.";
			} else if (mission == 19) {
				title.text = "곰 침입";
				content.text = "내가 사냥을 나간사이 곰 한마리가 임신한 암컷 호랑이를 위협하고 있다. \n암컷 호랑이에게 돌아가서 곰을 물리쳐라.";
			} else if (mission == 20) {
				title.text = "버섯구하기";
				content.text = "암컷 호랑이가 곰에게 상처를 입었다. \n암컷 호랑이를 치료하려면 버섯이 필요하다. \n버섯을 찾아 암컷 호랑이를 치료하자.";
			} else if (mission == 21) {
				title.text = "들소사냥";
				content.text = "들소고기는 뱃속의 아이에게 많은 도움이 된다. \n뱃속의 아이를 위해서 들소를 사냥하자.";
			} else if (mission == 22) {
				title.text = "다정한 가족";
				content.text = "암컷호랑이와 새끼 호랑이를 데리고 숲으로 나가자. \n새끼 호랑이에게 숲의 길을 가르쳐주어야한다.";
			} else if (mission == 23) {
				title.text = "가르침";
				content.text = "새끼 호랑이에게 사냥법을 알려줘야한다. \n새끼 호랑이를 데리고나가서 야생닭 사냥하는것을 보여주자.";
			} else if (mission == 24) {
				title.text = "흑호의 꿈";
				content.text = "꿈속의 나는 새끼 호랑이가 되어있다. \n지정된 시간이 끌날때까지 숲속의 늑대들로부터 살아남아야 한다.";
			} else if (mission == 25) {
				title.text = "악어사냥";
				content.text = "새끼 호랑이가 병에 걸렸다. \n병을 치료하려면 악어고기를 먹여야한다. \n악어를 사냥하러가자.";
			} else if (mission == 26) {
				title.text = "지켜라";
				content.text = "잠시 한눈을 판 사이에 새끼 호랑이가 길을 잃게 되었다. \n새끼 호랑이를 찾고 떠돌이 들개들로부터 새끼 호랑이를 지켜라.";
			} else if (mission == 27) {
				title.text = "미친 들개들";
				content.text = "굶주림에 미친 들개들이 새끼 호랑아의 냄새를 따라와서 우리 가족을 위협하고 있다. \n암컷 호랑이와 같이 들개보스를 물리쳐라.";
			} else if (mission == 28) {
				title.text = "굶주림";
				content.text = "한동안 아무것도 먹질 못했다. \n하지만 어딘가에 동물들의 사체가 있다. \n독으로 썩은 고기는 피하고 까마귀가 먹는 신선한 사체를 찾아서 굶주림을 해결하자.";
			} else if (mission == 29) {
				title.text = "코끼리사냥";
				content.text = "새끼 호랑이가 굶주리고 있다. \n다행이도 근처에는 코끼리 무리가 이동중이다. \n새끼 호랑이를 위해서 암컷 호랑이와 같이 코끼리를 사냥하자.";
			} else if (mission == 30) {
				title.text = "인연";
				content.text = "표범 한마리가 인간들에게 쫓기고 있다. \n표범과 힘을 합쳐 인간들을 물리쳐라.";
			} else if (mission == 31) {
				title.text = "인간사냥";
				content.text = "어리석은 인간들이 나를 죽이려고 숲에 불을 질렀다. \n암컷 호랑이는 새끼 호랑이를 지켜야하니 혼자 인간들을 모두 처리하자.";
			} else if (mission == 32) {
				title.text = "새끼 호랑이";
				content.text = "인간놈들이 잡아간 새끼 호랑이를 찾아야한다. \n우선은 표범부부가 도와주러 왔으니 같이 인간들을 모두 죽이자.";
			} else if (mission == 33) {
				title.text = "인간의 꿈";
				// Index 33 is the only value for which MissionButton_Close stores 2 under BLACK
				// TIGER STORY END. Any text change for 33 should therefore leave the index itself
				// unchanged in every language block.
				content.text = "포악한 호랑이가 또 다시 나의 어머니를 죽이려고 한다. \n꿈속에서라도 반드시 어머니를 구해야한다. \n검은 호랑이를 죽여라.";
			} else if (mission == 34) {
				title.text = "동물사냥";
				content.text = "검은 호랑이를 유인할 동물을 사냥해야 한다. \n사냥꾼들과 같이 동물을 사냥해라.";
			} else if (mission == 35) {
				title.text = "독";
				content.text = "검은 호랑이를 죽이기 위해서 사냥한 동물들을 찾아 독을 풀어야 한다. \n동물들의 사체에 독을 풀어라.";
			} else if (mission == 36) {
				title.text = "산불";
				content.text = "독을 푼 동물의 사체로는 검은 호랑이를 유인하지 못했다. \n암호랑이를 먼저 죽여야 한다. \n숲에 불을 질러 검은 호랑이를 유인하자.";
			} else if (mission == 37) {
				title.text = "암컷 호랑이";
				content.text = "예상대로 검은 호랑이가 유인되었다. \n새끼 호랑이와 암호랑이를 찾아 새끼 호랑이는 생포하고 암컷 호랑이는 죽여라.";
			} else if (mission == 38) {
				title.text = "복수";
				content.text = "검은 호랑이를 죽여서 어머니의 복수를 해라.";
			} else if (mission == 999) {
				// 999 is the index Start picks for any game type other than 0 or 1. Closing the
				// briefing on it writes 999 to PLAY_MISSION and requests the Loading scene.
				title.text = "멀티모드";
				// [ffaa00] and [-] are NGUI colour markup: text between them is drawn in that
				// colour when the label accepts markup, and [-] returns to the previous colour. No
				// other language block uses these tags, so only the Korean multi-mode text is
				// highlighted.
				content.text = "다양한 동물들을 [ffaa00]만나고 사냥[-]하며 즐겨보세요. \n[ffaa00]새로운 동물들을 선택하여 플레이[-]하면 또다른 재미를 느낄 수 있습니다.";
			}
		} else if (language == SystemLanguage.German.ToString()) {
			// Example trace: LANGUAGE set to German and MISSION 0 with GAME_TYPE 0 fails the
			// Korean comparison, matches here, and then matches the first index check.
			if (mission == 0) {
				title.text = "der Anfang der Geschichte";
				content.text = "Lernen die Behandlung der Kamera und den Weg des Angriffs/der Bewegung für Schwarztiger und danach verfolgen die Menschen und Jagdhunde, die durch Eisgebirgstal gegangen sind.";
			} else if (mission == 1) {
				title.text = "Menschen jagd";
				content.text = "Menschen machen eine kurze Rast auf den Fluß, der Eis geworden ist. Jagen die Menschen und Jagdhunde.";
			} else if (mission == 2) {
				title.text = "Ziegen jagd";
				content.text = "Es gibt zwei geschmackige Ziegen im Wald. Jag mal die Ziegen zum Essen.";
			} else if (mission == 3) {
				title.text = "Wolfs jagd";
				content.text = "Dumme Wölfe versuchen in meinem Bereich zu jagen. Heute mache ich die blutig. Jag die Wölfe.";
			} else if (mission == 4) {
				title.text = "Blutgeruch des Wolfs";
				content.text = "Mit dem Wind wurde der Geruch der Wölfe gestreut. Das kommt nicht besonders in Frage, aber es muss deutlicher sein. Finden woher der Geruch kommt.";
			} else if (mission == 5) {
				title.text = "Hirsch jagd";
				content.text = "Auf Wölfe zu achten macht mich müde in letzter Zeit. Ich sollte für Gesundheit Hirsch jagen. Gehen wir Hirsch zu jagen.";
			} else if (mission == 6) {
				title.text = "Kampf gegen Wölfe";
				content.text = "Heute ist der Geruch der Wölfe klarer. Das kann ich nicht mehr ertragen. Töte alle sichtbare Wölfe.";
			} else if (mission == 7) {
				title.text = "Ärger der Wölfe";
				content.text = "Der Boss und die Gefolge der Wölfe haben in Harnisch geraten, wegen Tod der Kameraden und sie sine zu mir gekommen, mich zu töten. Sie sind so viel aber ich werde nie zurücktreten. Überleb bis an richtigen Zeitpunkt.";
			} else if (mission == 8) {
				title.text = "Begegnung";
				content.text = "Irgendwoher ist ein weiblicher Tiger gekommen und sie hilft mir jetzt. Erledigen mit ihr den Kampf gegen Boss.";
			} else if (mission == 9) {
				title.text = "Der weibliche Tiger";
				content.text = "Nachdem sie mir geholfen hat, geht sie ruhig eigenen Weg. Verfolg sie, um nah zu sein.";
			} else if (mission == 10) {
				title.text = "Rhinozeros jagd";
				content.text = "Ich fühle ein Schicksal mit ihr. Um meinen Mut zeigen zu können, jagen Rhinozeros und bringen ihr.";
			} else if (mission == 11) {
				title.text = "Steinbock jagd";
				content.text = "Dieses Mal, jagen Steinbock und bringen den ihr, um einen guten Eindruck auf sie machen zu können.";
			} else if (mission == 12) {
				title.text = "Glückliche Jagd";
				content.text = "Heute ist der erste glückliche Tag, der zum ersten Mal mir scheint. Das bedeutet, ich jage nicht alleine sondern mit ihr, zum ersten Mal in meinem Leben. Jag mit ihr Hasen zusammen.";
			} else if (mission == 13) {
				title.text = "Giraffen jagd";
				content.text = "die gemütliche Zeit mit ihr macht mich glücklich. Heute wollte sie Giraffe jagen. Jag mit ihr Giraffe für sie zusammen.";
			} else if (mission == 14) {
				title.text = "Büffel jagd";
				content.text = "Büffelherden machen Pause in Jagdbereich zur Zeit. Jagen Büffelherden.";
			} else if (mission == 15) {
				title.text = "Fische jagd";
				content.text = "Sie scheint nicht gut. Jagen Fische, um auf ihre Gesundheit wirken zu können.";
			} else if (mission == 16) {
				title.text = "Wildschweinen jagd";
				content.text = "Heute sollte ich ihr Wildschwein bringen. Im Bereich von Wildschwein muss es den Boss geben, darum sollte ich zu erst den Kampf gegen den Boss erledigen und danach jagen.";
			} else if (mission == 17) {
				title.text = "Adlers jagd";
				content.text = "Heute will ich spezielle Jagd machen. Wenn ich auf dem Berggipfel, in richtigem Bereich auf Adler warte, kann ich einen finden. Jagen Adler und bringen den ihr.";
			} else if (mission == 18) {
				title.text = "Neue Familie";
				content.text = "Bester Tag überhaupt. Sie ist schwanger geworden. Für sie sollte ich eine deftige Mahlzeit vorbereiten. Jagen nutritives Wild.";
			} else if (mission == 19) {
				title.text = "Eindringung des Bärs";
				content.text = "Ich war auf Jagd und inzwischen hat der Bär ihr gedroht. Geh zu ihr zurück und schlagen den zurück.";
			} else if (mission == 20) {
				title.text = "Findung des Pilzes";
				content.text = "Sie wurde von dem Bär verletzt. Um sie heilen zu können brauche ich Pilz. Finden Pilz und heilen sie.";
			} else if (mission == 21) {
				title.text = "Auerochsen jagd";
				content.text = "Auerochsenfleisch ist gut für Kind im Bauch. Jagen Auerochse für das Kind.";
			} else if (mission == 22) {
				title.text = "Angenehme Familie";
				content.text = "Mit ihr bringt das Junge in den Wald. Ich muss ihm den Weg im Wald zeigen.";
			} else if (mission == 23) {
				title.text = "Lehre";
				content.text = "dem Junge muss ich die Jagdweise lehren. Bring das Junge aus und zeig, wie Tiger ein Wildhuhn jagen kann.";
			} else if (mission == 24) {
				title.text = "Traum des Schwarztigers";
				content.text = "In Traum war ich ein junger Tiger. Bis an den richtigen Zeitpunkt muss ich furchtbare Wildhunde überleben.";
			} else if (mission == 25) {
				title.text = "Krokodilen jagd";
				content.text = "Mein Junge ist krank geworden. Um das Junge heilen zu können brauche ich Krokodilenfleisch. Gehen Krokodil zu jagen.";
			} else if (mission == 26) {
				title.text = "Schütze";
				content.text = "Ich habe kurz auf mein Junge geachtet und inzwischen hat mein Junge den Weg verloren. Finden Junge und schützen von den Wildhunden.";
			} else if (mission == 27) {
				title.text = "Verrückte Wildhunde";
				content.text = "Verrückte Wildhunde drohen meiner Familie, nachdem sie meinem Junge verfolgt haben. Schlagen den Boss von Wildhunden mit ihr zusammen.";
			} else if (mission == 28) {
				title.text = "Hunger";
				content.text = "Eine Zeit lang habe ich nichts gegessen. Aber muss es irgendwo Leiche geben. Vermeiden gefaulte Leiche von Gift und finden frische Leiche, um Hunger zu löschen.";
			} else if (mission == 29) {
				title.text = "Elefanten jagd";
				content.text = "Mein Junge leidet unter Hunger. Zum Glück gibt es Elefantenherde auf Fortbewegung in der Nähe. Jagen Elefant mit ihr zusammen, für das Junge.";
			} else if (mission == 30) {
				title.text = "Schicksalfügung";
				content.text = "Ein Leopard wird gerade von Menschen verfolgt. Weisen mit Ihm die Menschen ab.";
			} else if (mission == 31) {
				title.text = "Menschen jagd";
				content.text = "Dumme Menschen haben im Wald Feuer angelegt, um mich zu töten. Sie muss das Junge schützen, deswegen muss ich alleine die Menschen abweisen.";
			} else if (mission == 32) {
				title.text = "Junger Tiger";
				content.text = "Ich muss von Menschen genommenes Junge finden. Leopardenpaar sind zu mir gekommen, um zu helfen, daher muss ich zu erst die Menschen zusammen töten.";
			} else if (mission == 33) {
				title.text = "Traum der Menschen";
				content.text = "Grausamer Tiger wollte nochmal meine Mutter töten. Mindestens muss ich in Traum meine Mutter retten. Töte den Schwarztiger.";
			} else if (mission == 34) {
				title.text = "Tieren jagd";
				content.text = "Ein Tier, das den Schwarztiger hervorlocken kann, muss ich jagen. Jagen Tier mit Jäger.";
			} else if (mission == 35) {
				title.text = "Gift";
				content.text = "Um Schwarztiger töten zu können, sollte ich gejagte Tiere finden und Gift streuen. Streuen Gift in Tierenleiche.";
			} else if (mission == 36) {
				title.text = "Waldbrand";
				content.text = "Ich konnte den Schwarztiger mit gestreuten Leichen nicht herlocken. Zu erst muss ich den weiblichen Tiger töten. Legen Brand im Wald an und locken Schwarztiger hervor.";
			} else if (mission == 37) {
				title.text = "Der weibliche Tiger";
				content.text = "Wie erwartet wurde der Schwarztiger hervorgelockt. Finden jungen Tiger und weiblichen Tiger und danach fangen jungen lebendig und töten den weiblichen.";
			} else if (mission == 38) {
				title.text = "Rache";
				content.text = "Töten Schwarztiger und rächen für die Mutter.";
			} else if (mission == 999) {
				title.text = "Multi-Modus";
				content.text = "erleben Sie vielfältige Tiere und genießen Sie jagend. Mit neuem Tier können Sie etwas ganz anderes erfahren.";
			}
		} else if (language == SystemLanguage.French.ToString()) {
			// Same index layout as the blocks above. Reached after two failed language
			// comparisons, so LANGUAGE must be exactly French.
			if (mission == 0) {
				title.text = "Début de l’histoire";
				content.text = "Apprenez le maniement de la caméra et les déplacements et attaques du Tigre Noir et suivez la trace des hommes qui ont passé par la valle glacée et leurs chiens de chasse.";
			} else if (mission == 1) {
				title.text = "Chasse à l’homme";
				content.text = "Les hommes se reposent sur la rivière glacée. Chassez les ainsi que leurs chiens de chasses.";
			} else if (mission == 2) {
				title.text = "Chasse aux chèvres";
				content.text = "Deux chèvres appétissants se baladent dans la forêt. Chassez-les et dévorez-les.";
			} else if (mission == 3) {
				title.text = "Chasse aux loups";
				content.text = "Des loups sots veulent venir chasser sur mon territoire. Aujourd’hui, je goûterai donc votre sang, les loups. Tuez ces loups.";
			} else if (mission == 4) {
				title.text = "L’odeur du sang des loups";
				content.text = "Le vent porte l’odeur des loups ici et là. Ca ne doit pas être grand-chose mais je vais mener mon enquête. Détectons d’où viennent les odeurs.";
			} else if (mission == 5) {
				title.text = "Chasse aux cerfs";
				content.text = "Ces jours-ci, j’étais fatigué à cause des loups. Il faut que je chasse un cerf pour me refaire une santé. Allons chasser les cerfs.";
			} else if (mission == 6) {
				title.text = "Bataille contre les loups";
				content.text = "L’odeur du sang des loups est plus forte que ces derniers jours. Je ne peux plus le supporter. Tuez tous les loups qui s’apparaissent.";
			} else if (mission == 7) {
				title.text = "Les loups en colère";
				content.text = "Le chef des loups et ses lieutenants, furieux de la mort de leurs amis sont venus pour se venger. Même s’ils sont nombreux, je ne reculerai pas. Restez en vie pendant la période définie.";
			} else if (mission == 8) {
				title.text = "Rencontre";
				content.text = "Une tigresse surgie de nulle part commence à m’aider. Tuez le chef des loups avec l’aide de la Tigresse.";
			} else if (mission == 9) {
				title.text = "La Tigresse";
				content.text = "La Tigresse, après m’avoir sauvé, continue son chemin l’air de rien. Suivez la Tigresse pour qu’elle ne s’éloigne pas.";
			} else if (mission == 10) {
				title.text = "Chasse aux rhinocéros";
				content.text = "La Tigresse doit être ma destinée. Pour lui montrer votre courage, chassez le rhinocéros et apportez lui.";
			} else if (mission == 11) {
				title.text = "Chasse aux chamois";
				content.text = "Pour attire sa sympathie, chassez les chamois et apportez lui.";
			} else if (mission == 12) {
				title.text = "La chasse dans le bonheur";
				content.text = "Aujourd’hui c’est le jour le plus heureux dans ma vie. Parce que je ne pars pas en chasse tout seul mais avec la Tigresse. Chassez les lapins avec la Tigresse.";
			} else if (mission == 13) {
				title.text = "Chasse aux girafes";
				content.text = "Les moments de tendresse avec la Tigresse sont un bonheur. Aujourd’hui, la Tigresse propose d’aller chasser des girafes. Allez chasser des girafes pour la Tigresse.";
			} else if (mission == 14) {
				title.text = "Chasse aux buffles";
				content.text = "Un troupeau de buffles se repose un moment sur mon territoire de chasse. Allez les chasser.";
			} else if (mission == 15) {
				title.text = "Chasse aux poisons";
				content.text = "Il semble que la Tigresse n’est pas en forme. Allez chasser des poissons pour revigorer la Tigresse.";
			} else if (mission == 16) {
				title.text = "Chasse aux sangliers";
				content.text = "Aujourd’hui, je veux offrir du sanglier à la Tigresse. Dans le troupeau de sanglier se trouve leur chef, tuez-le et chassez les sangliers.";
			} else if (mission == 17) {
				title.text = "Chasse aux aigles";
				content.text = "Aujourd’hui, la chasse est speciale. En restant posté au sommet de la montagne, un aigle passera. Chassez l’aigle et apportez-le à la Tigresse.";
			} else if (mission == 18) {
				title.text = "Une nouvelle famille";
				content.text = "Aujourd’hui, c’est le plus beau des jours. Ma Tigresse est tombée enceinte. Chassez des proies bien nourrissantes pour ma Tigresse enceinte.";
			} else if (mission == 19) {
				title.text = "l’incursion d’un ours";
				content.text = "Pendant que j’étais à la chasse, un ours menace maTigresse enceinte. Rejoignez la Tigresse et repoussez l’ours.";
			} else if (mission == 20) {
				title.text = "Chasse aux champignons";
				content.text = "Ma Tigresse a été blessée lors de l’attaque. Il faut des champignons. Trouvez les champignons et Soignez le Tigresse.";
			} else if (mission == 21) {
				title.text = "chasse aux bisons";
				content.text = "La viande de bison donnera des forces au Petit Tigre dans le ventre de la Tigresse. Chassez le bison pour le Petit Tigre qui va bientôt naître.";
			} else if (mission == 22) {
				title.text = "Famille remplie de tendresse";
				content.text = "Sortez avec la tigresse et le Petit Tigre dans la forêt. Il faut apprendre les chemins de la forêt au Petit Tigre.";
			} else if (mission == 23) {
				title.text = "Apprentissage";
				content.text = "Il faut apprendre au Petit Tigre comment chasser. Montrez comment chasser le coq sauvage au Petit Tigre.";
			} else if (mission == 24) {
				title.text = "Le rêve du Tigre Noir";
				content.text = "Dans mon rêve, je suis le Petit Tigre. Jusqu’à la fin du compte à rebours, survivez aux attaques des loups dans la forêt.";
			} else if (mission == 25) {
				title.text = "Chasse aux crocodiles";
				content.text = "Le Petit Tigre est tombé malade. Il faut de la viande de crocodile pour guérir le Petit Tigre. Allez chasser le crocodile.";
			} else if (mission == 26) {
				title.text = "Protéction";
				content.text = "Le Petit Tigre s’est égaré après un moment de distraction. Trouvez le Petit Tigre et protégez-le contre les chiens sauvages.";
			} else if (mission == 27) {
				title.text = "Les chiens sauvages fous";
				content.text = "Les chiens sauvages rendus fous par la faim sont venus menacer ma famille, attirés par l’odeur du Petit Tigre. Repoussez le chef des chiens sauvages avec l’aide de la Tigresse.";
			} else if (mission == 28) {
				title.text = "Famine";
				content.text = "Je n’ai rien pu trouver à manger pendant un moment. Mais quelque part ici se trouvent des carcasses d’animaux morts. Evitez les carcasses d’animaux empoisonés  et choisissez ceux que les corbeaux prennent.";
			} else if (mission == 29) {
				title.text = "Chasse aux éléphants";
				content.text = "Le Petit Tigre est affammé. Heureusement, près d’ici une foule d’elephants est en déplacement. Chassez les éléphants pour le Petit Tigre avec la Tigresse.";
			} else if (mission == 30) {
				title.text = "Destiné";
				content.text = "Un leopard est traqué par les hommes. Repoussez les hommes avec l’aide du léopard.";
			} else if (mission == 31) {
				title.text = "Chasse à l’homme";
				content.text = "les hommes dans leur sottise, ont mis le feu à la forêt pour me tuer. La Tigresse doit protéger le Petit Tigre, il faut donc lutter seul contre les hommes.";
			} else if (mission == 32) {
				title.text = "Le Petit Tigre";
				content.text = "Il faut trouver le Petit Tigre enlevé. Le couple de léopard est arrivé pour m’aider, avec son aide tuez les hommes.";
			} else if (mission == 33) {
				title.text = "Rêve de l’homme";
				content.text = "Le tigre méchant veut une nouvelle fois tuer ma mere. Il faut sauver ma mère même dans le rêve.";
			} else if (mission == 34) {
				title.text = "Chasse aux animaux";
				content.text = "Il faut chasser les animaux pour attirer le Tigre Noir. Chassez les animaux avec les chasseurs.";
			} else if (mission == 35) {
				title.text = "Poison";
				content.text = "Il faut empoisonner les animaux chassés pour tuer le Tigre Noir. Empoisonnez les corps des animaux.";
			} else if (mission == 36) {
				title.text = "Feu de forêt";
				content.text = "On n’a pas réussi à attirer le Tigre Noir avec les corps des animaux empoisonnés. Il faut d’abord tuer la Tigresse. Attirez le Tigre Noir en mettant le feu dans la forêt.";
			} else if (mission == 37) {
				title.text = "La Tigresse";
				content.text = "Comme prévu, le Tigre Noir est attiré. Trouvez le Petit Tigre et la Tigresse ensuite prenez le Petit Tigre et tuez la Tigresse.";
			} else if (mission == 38) {
				title.text = "Vengeance";
				content.text = "Vengez la mort de votre mère tuant le Tigre Noir.";
			} else if (mission == 999) {
				// French multi-mode text. With GAME_TYPE 3 and LANGUAGE French, Start selects 999,
				// and the lookup reaches this branch after three language comparisons and forty
				// index comparisons.
				title.text = "Mode multi";
				content.text = "Amusez-vous à rencontrer les différents animaux et à les chasser. Plus amusant: possibilité de sélection des nouveaux animaux.";
			}
		} else if (language == SystemLanguage.Turkish.ToString()) {
			// Reached only when LANGUAGE is exactly Turkish. The strings in this block contain
			// dotted and dotless i and other Turkish letters, which the label font must contain.
			if (mission == 0) {
				title.text = "Story";
				content.text = "Donmuş nehrinş geçen insanları takip et.";
			} else if (mission == 1) {
				title.text = "İnsanı avla";
				content.text = "İnsanlar donmuş nehrin üstündeler. İnsanları ve onların av köpeklerini avlayın.";
			} else if (mission == 2) {
				title.text = "Koyun avı";
				content.text = "Ormanda lezzetli iki koyun geziyor. Onları avlayıp afiyetle yiyin.";
			} else if (mission == 3) {
				title.text = "Kurt avı";
				content.text = "aptal kurtlar benim arazimde yemek arıyorlar. Bugün kurtların kanıyla yıkanıcam. Kurları öldürün.";
			} else if (mission == 4) {
				title.text = "Kurtların kan kokusu";
				content.text = "Rüzgar kurtların kokusunu hertarafa yayıyor. Büyük bir dert değil ama yinede göz atmak gerek. Kurt kokusunın geldiği yeri araştırın.";
			} else if (mission == 5) {
				title.text = "Geyik avı";
				content.text = "Bugünlerde kurtlar yüzünden başımı ağrıttım. Fadalı besinmek lazım. geyik avına çıkalım.";
			} else if (mission == 6) {
				title.text = "Kurtlarla savaş";
				content.text = "Kurtlarıın kokusu önceki günlerden daha kötüleşti. Daha fazla dayanamam. Bütün kurları öldürün.";
			} else if (mission == 7) {
				title.text = "Kurların öfkesi";
				content.text = "Dostların ölümüne intikam almak için Kurtların Kralı ve onunordusu beni avlamaya geldiler. Sayıca onlar üstün ama ben asla yıkılmayacağım. Belirli bir zaman boyunca ölmeyin.";
			} else if (mission == 8) {
				title.text = "Buluşma";
				content.text = "Süprizle karşıma çıkan ve beni kurtaran dişi kaplan. Onunla birlikte Kurtların Kralını öldürün.";
			} else if (mission == 9) {
				title.text = "Dişi Kaplan";
				content.text = "Dişi kaplan beni kurtardıktan sonra kendi başına uzaklaşmaya başladı. Onu gözden kaybetmemek için onu takip et.";
			} else if (mission == 10) {
				title.text = "Gergedan avı";
				content.text = "dişi kaplana gücünü göstermek için gergedanı avlayıp dişi kaplana götür.";
			} else if (mission == 11) {
				title.text = "Antilop avı";
				content.text = "bu sefer dişi kaplanı be?endirmek için antilopu avlayıp dişi kaplana ver.";
			} else if (mission == 12) {
				title.text = "Mutlu günler";
				content.text = "Bugün ilk defa yalnız hissetmiyorum. Çünkü dişi kaplanla beraberim. Dişi kaplanla beraber tavşan avına çıkın.";
			} else if (mission == 13) {
				title.text = "Zürafa avı";
				content.text = "Dişi kaplanla zamanlar çök güzel. Bugün o zürafa avına çıkmak istedi. Dişi kaplanla Zürafa avına gidin.";
			} else if (mission == 14) {
				title.text = "Bizon avı";
				content.text = "Av alanında bizon sürüsü dinleniyor. Bizon sürüsünü avlayın.";
			} else if (mission == 15) {
				title.text = "Balık avı";
				content.text = "Dişi kaplan iyi gözükmüyor. Onun için balık avına çıkın.";
			} else if (mission == 16) {
				title.text = "yaban domuz avı";
				content.text = "Bugünün menüsü yaban domuzu. Dişi kaplan için yaban domuz avına çıkın.";
			} else if (mission == 17) {
				title.text = "Kartal avı";
				content.text = "Bugün özel bir av arıyorum. Dağın tepensinde beklersen bir kartal geçicektir. o kartalı avlayıp dişi kaplana götür.";
			} else if (mission == 18) {
				title.text = "Yeni aile";
				content.text = "Bugün çok özel bir gün. Dişi Kaplan hamile oldu. Hamile dişi kaplan için  besleyici yemek getir.";
			} else if (mission == 19) {
				title.text = "Ayının saldırısı";
				content.text = "Ben ava çıkmışken bir ayı dişi kaplanı sal dırmaya çalışıyor. Hemen dişi kaplana dönüp ayıyı kovun.";
			} else if (mission == 20) {
				title.text = "Mantar Araması";
				content.text = "Dişi Kaplan yaralandı. Yarayı iyileştirmek için mantar lazım. Martarı bulup dişi kaplanı iyileşyir.";
			} else if (mission == 21) {
				title.text = "Yabani öküz avı";
				content.text = "Öküz eti dişi kaplanın bebeği için iyi olur. Bebek için öküz avına çık.";
			} else if (mission == 22) {
				title.text = "Mutlu aile";
				content.text = "Bebek Kaplanla dişi kaplanı ormana götür. Bebek kağlana ormanın yolunu öğretmek lazım.";
			} else if (mission == 23) {
				title.text = "Eğitim";
				content.text = "Bebek kaplana avın nasıl avladığını öğretmek lazım. Bebek kaplanla tavuk aına çıkın.";
			} else if (mission == 24) {
				title.text = "Siyah Kaplanın rüyası";
				content.text = "Rüyamda be bir bebek kaplanım. Belirli bir zaman süresinde zahşi kurtlardan hayatta kal.";
			} else if (mission == 25) {
				title.text = "timsah avı";
				content.text = "Bebek kaplan hastalandı. İyileşmesi için timsah eti gerekiyor. timsah avına çıkın.";
			} else if (mission == 26) {
				title.text = "Ailemi Korumalıyım";
				content.text = "Bebek kaplan yok oldu! Onu götüren köpekleri bulup bebek kaplanı kurtar.";
			} else if (mission == 27) {
				title.text = "Kızgın köpekler";
				content.text = "Açlıktan deliren köpekler bebek kaplanın kokusunu alıp ailemi tehdit ediyor. Dişi kaplanla birlikte Köperklerin kralını yok et.";
			} else if (mission == 28) {
				title.text = "Açlık";
				content.text = "Bir süredir bir şey yemedik. Ama biryerde hayvan ölüsü var. Zehirden ölmüş hayvanları değil, kargaların yediği taze hayvanları yiyelim.";
			} else if (mission == 29) {
				title.text = "fil avı";
				content.text = "Bebek kaplan açlıktan kendini toparlayamıyor. Onun için dişi kaplanla beraber buradan geçmekte olan fil sürüsüne saldırın.";
			} else if (mission == 30) {
				title.text = "Karşılaşma";
				content.text = "Bir leopar insanlardan kaçmaktır. Leoparla birlikte insanları yok edin.";
			} else if (mission == 31) {
				title.text = "İnsan avı";
				content.text = "Aptal insanlar beni öldürmek için ormanı aleve verdi. Dişi kaplan bebek kaplanı koruması gerekiyor. Tek başına insanları yok et.";
			} else if (mission == 32) {
				title.text = "Bebek Kaplan";
				content.text = "insanların kaçırdığı bebek kaplanı bulmam gerek. Leopar çiftleri bana yardım olmaya geldi. Birlikte insanları yok edin.";
			} else if (mission == 33) {
				title.text = "İnsanın rüyası";
				content.text = "vahşi siyah kaplan yine ailemi öldürmeye çalışıyor. Rüya olsa bile annemi kurtarmam gerek. Siyah kaplanı fet edin.";
			} else if (mission == 34) {
				title.text = "Hayvan avı";
				content.text = "Siyah kaplanı avlamalıyım bunun için hayvan avlamayı öğrenmeliyim. Avcılarla birlikte ava çıkın.";
			} else if (mission == 35) {
				title.text = "Zehir";
				content.text = "Siyah Kalanı öldürmek için onu zehirlemek lazım. Bunun için ölü hayvanlara zehir katın.";
			} else if (mission == 36) {
				title.text = "Orman yangını";
				content.text = "Zehir işe yaramadı. Önce dişi kaplanı öldürmek lazım. Ormanı ateşe verip siyah kaplanı tuzağa düşür.";
			} else if (mission == 37) {
				title.text = "Dişi kaplan";
				content.text = "Planladığım gibi Kaplanlar tuzağa düştü. Bu arada dişi kaplanı öldürüp bebek kaplanı yakala.";
			} else if (mission == 38) {
				title.text = "İntikam";
				content.text = "Siyah kaplanı öldürerek annenin intikamını al";
			} else if (mission == 999) {
				// Turkish multi-mode text, chosen like the other 999 branches whenever GAME_TYPE
				// is neither 0 nor 1.
				title.text = "Ikili oynama";
				content.text = "Çeşitli hayvanların yaşadığı ormanda avlayıp eğlenin. Başka hayvanları oynayarak daha büyük bir eğlence bulabilirsiniz.";
			}
		} else if (language == SystemLanguage.Spanish.ToString()) {
			// Reached after four failed language comparisons when LANGUAGE is exactly Spanish.
			if (mission == 0) {
				title.text = "Comienzo de la historia";
				content.text = "Operacion de la camara ataque del tigre moreno/aprender como mover y perseguir por la valle del hielo a los humanos y perro cazador.";
			} else if (mission == 1) {
				title.text = "Cazar humanos";
				content.text = "Los humanos estan descansando en el hielo del rio.Cazar a los humanos y perro cazador.";
			} else if (mission == 2) {
				title.text = "Cazar la cabra";
				content.text = "En el bosque esta andando dos presa.Cazar a los dos presa para comer.";
			} else if (mission == 3) {
				title.text = "Cazar el lobo";
				content.text = "Los estupidos lobos estan tratando de cazar en mi zona.Hoy tendre que ver la sangre de los lobos.Matar a los lobos.";
			} else if (mission == 4) {
				title.text = "Olor de sangre del lobo";
				content.text = "A traves del viento huele a lobos de aqui para alla es insignificante para mi pero busquemos de donde viene el olor.";
			} else if (mission == 5) {
				title.text = "Cazar ciervos";
				content.text = "Estos dias los lobos estan cansado de los nervios.Tendre que cazar ciervos que es bueno para la energia. Vamos a cazar ciervos.";
			} else if (mission == 6) {
				title.text = "Lucha contra los lobos";
				content.text = "Hoy huele mas a sangre de los lobos que otros dias no puedo soportar matar a todos los lobos que veas.";
			} else if (mission == 7) {
				title.text = "La colera de lobos";
				content.text = "El jefe y los subordinados estan furiosos y vinieron a matarme po la muerte de sus colegas.Sobre vivir hasta ajustar la hora indicado.Nunca voy a dar marcha atras a pesar de grande numeracion de los lobos.";
			} else if (mission == 8) {
				title.text = "Encuentro";
				content.text = "junto con la tigre vamos a matar al jafe de los lobos.";
			} else if (mission == 9) {
				title.text = "Tigre hembra";
				content.text = "despues del rescate la tigre sigue por su camino tranquilamente.Seguir a la tigre para que no se aleje.";
			} else if (mission == 10) {
				title.text = "Cazar el rinocerante";
				content.text = "Se siente el destino de la rigresa.Voy a cazar el rinocerante y llevarle para mostrar la valentia.";
			} else if (mission == 11) {
				title.text = "Cazar antilope";
				content.text = "para obtener el interes del amor a la tigre vamos a cazar antilope y llevar delante de la tigre.";
			} else if (mission == 12) {
				title.text = "La felicidad de cazar";
				content.text = "hoy es un dia feliz por primera vez en mi vida. Por que no voy a cazar solo.Voy a cazar juntos con la tigre. Vamos a cazar con la tigresa a los conejos.";
			} else if (mission == 13) {
				title.text = "Cazar a la jirafa";
				content.text = "Los tiempos que estoy juntos a la tigresa es muy feliz.La tigresa quiere cazar jirafa.Ayudemos a la tigre a cazar la jirefa.";
			} else if (mission == 14) {
				title.text = "Cazar Bufalos";
				content.text = "En la area de caza los bufalos se mueven en manadas y estan descansando en el agua.Cazar a los bufalos.";
			} else if (mission == 15) {
				title.text = "Pescar peces";
				content.text = "Creo que la tigre esta enferma.Vamos a cazar peces para que se mejore.";
			} else if (mission == 16) {
				title.text = "Cazar jabali";
				content.text = "Hoy vamos a dar de comer la carne de jabali a la tigre. En donde estan los jabali tambien esta el jefe de jabali atencion y a cazar.";
			} else if (mission == 17) {
				title.text = "Cazar aguila";
				content.text = "Hoy vamos a tratar de cazar algo especial.Subir a la parte superior de la montaña y esperar a la aguila.Vamos a cazar la aguila y llevar a la tigre.";
			} else if (mission == 18) {
				title.text = "Nuevas familias";
				content.text = "Hoy es un dia maximo mi tigresa esta embarazada.Vamos a cazar presas nutritivas para la tigre.";
			} else if (mission == 19) {
				title.text = "Oso intruso";
				content.text = "Mientra que te fuiste a cazar un oso intruso se acerca a la tigre y la esta lastimando.Rregresa con la tigresa y derrota al osos intruso.";
			} else if (mission == 20) {
				title.text = "Obteber hongos";
				content.text = "La tigresa esta lastimada por el oso. Para curar necesitas los hongos.Busquemos la setas del hongas y curemos a la tigre.";
			} else if (mission == 21) {
				title.text = "Cazar buey salvaje";
				content.text = "La carne de buey es bueno para el feto.Vamos a cazar buey para el bebe.";
			} else if (mission == 22) {
				title.text = "Familia cariñosa";
				content.text = "Salgamos con la tigre y el tigre cachorro.Para ensenar el camino del bosque al tigre cachorro.";
			} else if (mission == 23) {
				title.text = "Enseñanza";
				content.text = "Enseñar al tigre cachorro como cazar. Sacar al tigre cachorro y mostrar como cazar un pollo.";
			} else if (mission == 24) {
				title.text = "El sueño del tigre moreno";
				content.text = "En mi sueño yo era un tigre cachorrito.Tenia que sobre vivir de los lobos terroriso hasta que se termine el tiempo especificado.";
			} else if (mission == 25) {
				title.text = "Cazar cocodrilos";
				content.text = "El tigre cochorro esta enfermo.Para curar tiene que comer la carne del cocodrilo.Vamos a cazar cocodrilo.";
			} else if (mission == 26) {
				title.text = "Defender";
				content.text = "En un vistazo el tigre cschorro de perdio de camino.Buscar al tigre cachorro y proteger de los perro salvajes.";
			} else if (mission == 27) {
				title.text = "Los perros rabiosos";
				content.text = "Los perros rabiosos que tenian hambre olieron al tigre cachorro y vinieron.Juntos con la tigresa hay que eliminar al jefe de los peroos rabiosos.";
			} else if (mission == 28) {
				title.text = "Hombres";
				content.text = "Hace dias que no comi.Sin embargo creo que hay cadaveres de los animales en algun lugar.Evitar de comer cadaveres envenenadas y buscar cadaveres que estan fresca lo que comen los cuervos.";
			} else if (mission == 29) {
				title.text = "Cazar elefantes";
				content.text = "El tigre cachorro esta hambriento.Afortunadamente cerca hay una manada de elefantes en movimientos.Con la tigresa vamos cazar los elefontes para el tigre cachorro.";
			} else if (mission == 30) {
				title.text = "Relaciones";
				content.text = "Los humanos estan perseguiendo a un leopardo.Juntar la potencia con el leopardo y derrotar a los humanos.";
			} else if (mission == 31) {
				title.text = "Cazar Humanos";
				content.text = "Los estupidos seres humanos prendieron fuego en el bosque para matarme. La tigresa tine que cuidar al tigre cachorro asi que solo tendras que derrotas a todos los humanos.";
			} else if (mission == 32) {
				title.text = "Tigre cachorro";
				content.text = "Los humanos secuestraron al tigre cachorro hay que recuperar.Mientra tanto vinieron las parejas de leopardo para ayudarme.Juntos vamos a matar los humanos.";
			} else if (mission == 33) {
				title.text = "Sueño del hombre";
				content.text = "Otra vez vinieron indignantes tigres para matar a mi madre.Aunque sea en mi sueño tengo que salvar a mi madre. Matar al tigre moreno.";
			} else if (mission == 34) {
				title.text = "Cazar animales";
				content.text = "Hay que cazar animales que atraiga al tigre moreno. Juntos con los cazadores hay que cazar a los animales.";
			} else if (mission == 35) {
				title.text = "Veneno";
				content.text = "Para matar al tigre moreno hay que buscar a los animale cazado para envenenar. Envenenar a los cadaveres de los animales y soltar.";
			} else if (mission == 36) {
				title.text = "incendios forestales";
				content.text = "Con el cadaveres de los animales no pudimos atraer al tigre moreno. Primero tenemos que matar a la tigre hembra. Prendan fuego en el bosque para atraer al tigre moreno.";
			} else if (mission == 37) {
				title.text = "El tigre hembra";
				content.text = "Como esperaba el tigre moreno fue atraido.buscar al tigre cachorro y a la tigresa.capturen al tigre cachorro y a la tigre hembra hay que matar.";
			} else if (mission == 38) {
				title.text = "Venganza";
				content.text = "mata al tigre moreno para vengar de mi madre.";
			} else if (mission == 999) {
				// Spanish multi-mode text. As in every block, 999 is checked last, after all 39
				// story indexes.
				title.text = "Multi Modo";
				content.text = "Encuentra las variedades de los animales y difruta de juego cazando. Si juega seleccionando un nuevo animal tendra otra divercion en el juego.";
			}
		} else if (language == SystemLanguage.Russian.ToString()) {
			// Reached after five failed language comparisons. For example, LANGUAGE Russian with
			// MISSION 0 and GAME_TYPE 0 matches on the sixth comparison and then on the first
			// index check.
			if (mission == 0) {
				title.text = "история";
				content.text = "Преследовать людей, которые прошли ледовую долину.";
			} else if (mission == 1) {
				title.text = "Охота на людей";
				content.text = "люди отдыхают на замерзшей реке. Охотиться на людей и охотничьих собак.";
			} else if (mission == 2) {
				title.text = "Охота на коз";
				content.text = "в лесу бродят два вкусных козла. Поймать двух козла и съесть.";
			} else if (mission == 3) {
				title.text = "Охота на волков";
				content.text = "глупые волки пытаются охотиться на моей территории. Сегодня я увижу кровь волков. Убить волков.";
			} else if (mission == 4) {
				title.text = "Запах крови волков";
				content.text = "запах крови волков разлетается по воздуху. Надо узнать подробнее. Найти источник запаха.";
			} else if (mission == 5) {
				title.text = "Охота на оленей";
				content.text = "эти дни для меня были утомительны, волки потрепали мне нервы. Надо поохотиться на полезных для тело оленей. Пойдемте охотиться на оленей.";
			} else if (mission == 6) {
				title.text = "Битва с волками";
				content.text = "сегодня запах крови волков усилился. Я не могу больше терпеть. Убить всех волков, которые встретятся на пути.";
			} else if (mission == 7) {
				title.text = "Гнев волков";
				content.text = "разозлившиеся смертью коллег, босс волков и его подчиненные пришли, чтобы убить меня. Их было много, но я не сдамся. Выжить в течении определенного времени.";
			} else if (mission == 8) {
				title.text = "Встреча";
				content.text = "тигрица явилась из не откуда и помогла мне. Одолеть босса волков вместе с тигрицей.";
			} else if (mission == 9) {
				title.text = "Тигрица";
				content.text = "тигрица спасла меня и пошла своей дорогой. Чтобы не потерять из виду тигрицу, следуй за ней.";
			} else if (mission == 10) {
				title.text = "Охота на носорогов";
				content.text = "от тигрицы ощущается судьба. Надо поймать и принести носорога, чтобы показать ей свою храбрость.";
			} else if (mission == 11) {
				title.text = "Охота на серн";
				content.text = "на этот раз надо поймать и принести серну тигрице, чтобы выглядеть привлекательно.";
			} else if (mission == 12) {
				title.text = "Счастливая охота";
				content.text = "сегодня первый день, когда я почувствовал счастье. Потому что впервые в жизни я иду на охоту не один, а с тигрицей. Охотиться на зайцев вместе с тигрицей.";
			} else if (mission == 13) {
				title.text = "Охота на жирафов";
				content.text = "для меня счастье проводить время с тигрицей. Сегодня тигрица предложила поохотиться на жирафов. Пойти охотиться на жирафов ради тигрицы.";
			} else if (mission == 14) {
				title.text = "Охота на буйвола";
				content.text = "на территории охоты отдыхают буйволы. Охотиться на буйвола.";
			} else if (mission == 15) {
				title.text = "Охота на рыб";
				content.text = "тигрица, кажется, в плохом состоянии. Поохотиться на рыб для подкрепления здоровья тигрицы.";
			} else if (mission == 16) {
				title.text = "Охота на кабанов";
				content.text = "сегодня нужно накормить тигрицу мясом кабана. Где собрались кабаны, находится босс кабанов, убив босса, продолжить охоту.";
			} else if (mission == 17) {
				title.text = "Охота на орлов";
				content.text = "сегодня будет специальная охота. Если ждать на определенном месте на вершине горы, пролетит один орёл. Поймав орла, отнести тигрице.";
			} else if (mission == 18) {
				title.text = "Новая семья";
				content.text = "сегодня наилучший день. Моя тигрица забеременела. Добыть питательную пищу для беременной тигрицы.";
			} else if (mission == 19) {
				title.text = "Вторжение медведя";
				content.text = "в то время, когда я вышел на охоту, один медведь угрожал беременной тигрице. Вернуться к тигрице и одолеть медведя.";
			} else if (mission == 20) {
				title.text = "Добыть грибы";
				content.text = "тигрица получила ранения от медведя. Для лечения тигрицы нужно добыть грибы. Добыв грибы, вылечить тигрицу.";
			} else if (mission == 21) {
				title.text = "Охота на диких быков";
				content.text = "бычье мясо полезно ребенку. Добыть бычье мясо для ребёнка в животике.";
			} else if (mission == 22) {
				title.text = "Любимая семья";
				content.text = "пойти в лес вместе с тигрицей и детенышем. Нужно научить детеныша дорогу леса.";
			} else if (mission == 23) {
				title.text = "Обучение";
				content.text = "детеныша нужно обучить охоте. Поохотиться на диких куриц вместе с детенышем.";
			} else if (mission == 24) {
				title.text = "Мечта черного тигра";
				content.text = "во сне я стал детенышем. Выжить в лесу определенное время от злых волков.";
			} else if (mission == 25) {
				title.text = "Охота на крокодилов";
				content.text = "детеныш заболел. Для лечения нужно скормить крокодилье мясо. Охотиться на крокодилов.";
			} else if (mission == 26) {
				title.text = "Защити";
				content.text = "я отвлекся и тигрёнок потерял дорогу. Найти тигрёнка и защитить от бродячих псов.";
			} else if (mission == 27) {
				title.text = "Бешеные псы";
				content.text = "проголодавшие псы обнаружили нас по запаху тигрёнка и угрожают нашей семье. Одолеть босса псов вместе с тигрицей.";
			} else if (mission == 28) {
				title.text = "Голод";
				content.text = "в течение некоторого времени мы голодали. Однако, где-то есть тела животных. Избегать отравленные ядом тела, находить свежее тело, которые клюют вороны.";
			} else if (mission == 29) {
				title.text = "Охота на слонов";
				content.text = "тигрёнок голодает. К счастью, недалеко находится стадо слонов. Поохотиться на слонов вместе с тигрицей для тигрёнка.";
			} else if (mission == 30) {
				title.text = "Судьба";
				content.text = "один леопард убегает от людей. Объединиться с леопардом и одолеть людей.";
			} else if (mission == 31) {
				title.text = "Охота на людей";
				content.text = "глупые люди подожгли лес, чтобы поймать меня. Одолеть людей в одиночку, так как тигрица защищает детеныша.";
			} else if (mission == 32) {
				title.text = "Тигренок";
				content.text = "нужно найти тигренка, которого украли лшбди. Семья леопарда пришла на помощь, убить всех людей вместе.";
			} else if (mission == 33) {
				title.text = "Сон человека";
				content.text = "дикий тигр опять хочет убить мою мать. Нужно спасти мать хотя бы во сне. Убить черного тигра.";
			} else if (mission == 34) {
				title.text = "Охота на зверей";
				content.text = "нужно поохотиться на зверей, которыми можно заманить черного тигра. Охотиться вместе с охотниками.";
			} else if (mission == 35) {
				title.text = "Яд";
				content.text = "чтобы убить черного тигра нужно распылить яд на пойманных зверей. Распылить яд на мертвых телах.";
			} else if (mission == 36) {
				title.text = "Лесной пожар";
				content.text = "Отравленными телами животных не удалось заманить черного тигра. Нужно убить тигрицу в первую очередь. Поджечь лес, чтобы заманить черного тигра.";
			} else if (mission == 37) {
				title.text = "Тигрица";
				content.text = "черный тигр клюнул на ловушку, как ожидалось. Найти тигрёнка и тигрицу, убить тигрицу и поймать тигрёнка.";
			} else if (mission == 38) {
				title.text = "Месть";
				content.text = "Убив черного тигра, отомстить за мать.";
			} else if (mission == 999) {
				// Russian multi-mode text. For example, with GAME_TYPE 2 and LANGUAGE Russian,
				// Start picks 999 and the lookup ends here after six language comparisons and
				// forty index comparisons.
				title.text = "Режим мультиплеера";
				content.text = "Встречайте разных животных, и охотитесь и веселитесь. Выбрав новых животных, почувствовать новые ощущения.";
			}
		} else {
			if (mission == 0) {
				// Default path on first launch: with no GAME_TYPE, MISSION or LANGUAGE saved,
				// Start reads 0 and 0, all six language comparisons fail on the empty string, and
				// index 0 here supplies the text.
				title.text = "Story";
				content.text = "Let’s follow human who passed by the ice";
			} else if (mission == 1) {
				title.text = "Human hunting";
				content.text = "They are relaxing on the frozen river. Hunt them and their hunting dogs.";
			} else if (mission == 2) {
				title.text = "Goat hunting";
				content.text = "Two tasty goats are going around the forest. Lets’ hunt and eat them.";
			} else if (mission == 3) {
				title.text = "Wolf hunting";
				content.text = "Silly wolves are hunting in my area. I’m going to see the wolves’ blood. Kill the wolves.";
			} else if (mission == 4) {
				title.text = "Smells of wolves’ blood";
				content.text = "I can smell of wolves here and there by wind. It’s just a trivial matter, but I’ll check what’s going on. Let’s find where the smell is from.";
			} else if (mission == 5) {
				title.text = "Deer hunting";
				content.text = "I’ve been tired of wolves these days. I’m going to hunt deer for my health. Let’s hunt deer.";
			} else if (mission == 6) {
				title.text = "Fight with wolves";
				content.text = "It’s full of smell with blood of wolves today and the smell is stronger than a few days ago. I can’t bear with it. Let’s kill every wolves found.";
			} else if (mission == 7) {
				title.text = "Rage of Wolves";
				content.text = "A boss of the wolves and his subordinates came to me to revenge for the killed colleagues. I’ll never step back. Let’s survive till the fixed time.";
			} else if (mission == 8) {
				title.text = "Fate";
				content.text = "A female tiger appeared suddenly and she is helping me. Let’s eliminate the boss wolf with the female tiger.";
			} else if (mission == 9) {
				title.text = "A female tiger";
				content.text = "Right after saving me, she leaves for her own way. Follow her back not to be far away.";
			} else if (mission == 10) {
				title.text = "Rhino hunting";
				content.text = "I want to share my fate with the female tiger. Let’s hunt a rhino to show my courage to her.";
			} else if (mission == 11) {
				title.text = "Samoan antelope hunting";
				content.text = "Now let’s hunt a Samoan antelope to make the female tiger have a good feeling toward me.";
			} else if (mission == 12) {
				title.text = "Happy hunting";
				content.text = "Today is the happiest day in my life. I’m not alone, but with the female tiger for hunting. Let’s hunt rabbits with her.";
			} else if (mission == 13) {
				title.text = "Giraffe hunting";
				content.text = "I’m happy to get a sweet time with the female tiger. Today, she told me to hunt giraffes. Let’s hunt giraffes for her.";
			} else if (mission == 14) {
				title.text = "Water buffalo hunting";
				content.text = "A group of water buffalos are relaxing in a game area. Let’s hunt them.";
			} else if (mission == 15) {
				title.text = "Fish hunting";
				content.text = "The female tiger doesn’t seem to be good. Let’s hunt fish for her health.";
			} else if (mission == 16) {
				title.text = "Wild pigs hunting";
				content.text = "I’m going to make my female tiger eat meats of wild pigs. As there is a boss among a group of wild pigs, let’s kill the boss and hunt them.";
			} else if (mission == 17) {
				title.text = "Eagle hunting";
				content.text = "I’m going to hunt a special one today. An eagle will be found flying if I’m waiting for it at a designated place on top of the mountain.";
			} else if (mission == 18) {
				title.text = "A new family";
				content.text = "Today is my best day. My female tiger is pregnant. Let’s hunt a nourishing game for her.";
			} else if (mission == 19) {
				title.text = "Invasion by a bear";
				content.text = "A bear is threatening the pregnant female tiger. Let’s go back and defeat the bear.";
			} else if (mission == 20) {
				title.text = "Searching for mushrooms";
				content.text = "The female tiger was injured by the bear. I need mushrooms to cure her. Let’s find mushrooms and cure her.";
			} else if (mission == 21) {
				title.text = "Buffalo hunting";
				content.text = "Buffalo is nourishing to a baby in her womb. Let’s hunt a buffalo for the baby.";
			} else if (mission == 22) {
				title.text = "My loving family";
				content.text = "Let’s take the female tiger and my little baby in the forest. I’ll teach the path in the forest to my baby.";
			} else if (mission == 23) {
				title.text = "Training";
				content.text = "I’ll train my baby how to hunt. Let’s take him out and show how to hunt a wild chicken.";
			} else if (mission == 24) {
				title.text = "Dream of a black tiger";
				content.text = "I became a baby tiger in my dream. I should be alive from the attack of scary wolves till the fixed time.";
			} else if (mission == 25) {
				title.text = "Crocodile hunting";
				content.text = "my baby became ill. He should eat a meat of crocodile to be cured. Let’s hunt a crocodile.";
			} else if (mission == 26) {
				title.text = "Protect";
				content.text = "I lost my baby by taking my eyes off. Let’s find my baby and protect him from wandering wild dogs.";
			} else if (mission == 27) {
				title.text = "Crazy wild dogs";
				content.text = "Crazy wild dogs by starving followed the smell of my baby and threatening my family. Let’s defeat them with the female tiger.";
			} else if (mission == 28) {
				title.text = "Starvation";
				content.text = "We couldn’t eat anything for a while. But there will be animal corpse somewhere. Let’s avoid poisoned rotten animals and find fresh ones to fill our stomach.";
			} else if (mission == 29) {
				title.text = "Elephant hunting";
				content.text = "My baby is starved. Fortunately, a group of elephants are moving nearby. Let’s hunt them with the female tiger for my baby.";
			} else if (mission == 30) {
				title.text = "Relations";
				content.text = "A leopard is running from human. Let’s defeat human with the leopard together.";
			} else if (mission == 31) {
				title.text = "Human hunting";
				content.text = "Silly human set fire in the forest to kill me. The female tiger should protect my baby. So I’ll defeat them by myself.";
			} else if (mission == 32) {
				title.text = "Baby tiger";
				content.text = "I should find my baby taken by baddy human. The leopard couple came to help me. Let’s kill the human together.";
			} else if (mission == 33) {
				title.text = "The dream of human";
				content.text = "The vicious tiger is going to kill my mother again. I should rescue my mother even in my dream. Let’s kill the black tiger.";
			} else if (mission == 34) {
				title.text = "Animal hunting";
				content.text = "I should hunt an animal to attract the black tiger. Let’s hunt animals with hunters.";
			} else if (mission == 35) {
				title.text = "Poison";
				content.text = "We should poison the hunted animals to kill the black tiger. Let’s poison the corpse.";
			} else if (mission == 36) {
				title.text = "Forest fire";
				content.text = "We failed to attract the black tiger with poisoned corpse. We should kill the female tiger first. Let’s set the fire in the forest and rope the black tiger in.";
			} else if (mission == 37) {
				title.text = "The female tiger";
				content.text = "The black tiger was roped in as expected. Let’s find the baby tiger and its mother, and capture the baby and kill its mother.";
			} else if (mission == 38) {
				title.text = "Revenge";
				content.text = "let’s revenge for my mother by killing the black tiger.";
			} else if (mission == 999) {
				// English multi-mode text, shown for 999 whenever LANGUAGE matches none of the six
				// named languages.
				title.text = "Muti Mode";
				content.text = "Enjoy a wide variety of animals to hunt and to meet. Select the new animals can be fun to play another.";
			}
		}
	}

	/// <summary>
	/// Launches the mission shown in the briefing. It writes BLACK TIGER STORY END and PLAY_MISSION
	/// (and STEP for mission 0) to PlayerPrefs, then asks the main camera's GameObject to change
	/// scene; the values stay in PlayerPrefs for whichever scene loads next. It uses _mission as
	/// set in Start, so calling it before Start would launch whatever index the Inspector held.
	/// </summary>
	public void MissionButton_Close()
	{
		// A local copy only. The method never changes _mission, so repeated calls write the same
		// values.
		int next_level = _mission;

		// Only index 33 sets the flag to 2. Every other index, 999 included, sets 0, so a value
		// left from an earlier launch is always overwritten. Examples: 33 stores 2, while 32 and
		// 34 store 0.
		if(next_level == 33)
			PlayerPrefs.SetInt("BLACK TIGER STORY END", 2);
		else
			PlayerPrefs.SetInt("BLACK TIGER STORY END", 0);

		// Written for every index, including one with no text in Set_Mission, so any value held in
		// _mission is passed on unchanged.
		PlayerPrefs.SetInt("PLAY_MISSION", next_level);

		// The scene depends only on the index: 0 requests the Text scene, and every other value,
		// 999 included, requests the Loading scene.
		if (next_level == 0) {
			// STEP is reset only for mission 0; for other indexes its saved value is left as it
			// was.
			PlayerPrefs.SetInt("STEP", 0);
			// Camera.main looks up an enabled camera tagged MainCamera, so such a camera must
			// exist here. SendMessage calls Move_Scene on any component of that camera's
			// GameObject. With DontRequireReceiver, a missing Move_Scene raises no error and the
			// scene simply does not change.
			Camera.main.SendMessage("Move_Scene", "Life Of Black Tiger Scene Text", SendMessageOptions.DontRequireReceiver);
		} else
			Camera.main.SendMessage("Move_Scene", "Life Of Black Tiger Scene Loading", SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Returns to the main menu without writing any PlayerPrefs, so MISSION, OPEN_MISSION,
	/// PLAY_MISSION and the flags set by MissionButton_Close keep their previous values.
	/// </summary>
	public void MissionButton_Back() {
		// Unlike MissionButton_Close, this SendMessage targets this component's own GameObject
		// rather than the main camera. Move_Scene must therefore be on a component beside Missions
		// for the scene to change; with DontRequireReceiver, a missing handler is silent.
		SendMessage("Move_Scene", "Life Of Black Tiger Scene Main2", SendMessageOptions.DontRequireReceiver);
	}
}
