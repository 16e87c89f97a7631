/*
 * Shows one story passage per visit, chosen from saved progress in PlayerPrefs, and then lets the
 * player continue to the next scene. Start maps the saved mission number to a passage index held
 * in intro_Text_cur and starts one of three coroutines. Intro_0 and Intro_1 reveal a passage line
 * by line by stepping the shared text_step counter that the Set_Text_Intro methods read. Intro
 * writes a whole passage at once. Every coroutine keeps the continue button hidden for a fixed
 * delay and then shows it, and Button_Next reads the same index to pick the destination scene and
 * update the saved story counters.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// The button only becomes active from a coroutine that Start launches, so Button_Next normally
/// runs after intro_Text_cur has been set; before that the field still holds 0.
/// </summary>
[System.Serializable]
public class Scene_Text : MonoBehaviour {
	
	/// <summary>
	/// Passage index chosen once in Start, from 0 to 12 for the listed missions or any saved STEP
	/// value. Every later method reads it: it selects the text and, in Button_Next, the next scene
	/// and the progress update.
	/// </summary>
	private int intro_Text_cur;
	
	/// <summary>
	/// Line position within a multi-line passage. It starts at 0, only Intro_0 and Intro_1 ever
	/// increase it, and the Set_Text_Intro methods read it to pick which line to show.
	/// </summary>
	private int text_step;
	
	/// <summary>
	/// Continue button, kept inactive during each pause so it cannot be used before the text has
	/// been up for its full delay.
	/// </summary>
	public GameObject button_next;
	
	/// <summary>
	/// NGUI label that every passage and line is written into, replacing whatever it showed before.
	/// </summary>
	public UILabel label;
	
	/// <summary>
	/// Picks the passage for this visit. A mission above 0 that is not listed, for example 5,
	/// leaves intro_Text_cur at its default 0, so the opening passage plays again.
	/// </summary>
	public void Start() {
		int mission = PlayerPrefs.GetInt("MISSION");
		// In the open-mission mode (GAME_TYPE 1) the OPEN_MISSION counter replaces MISSION, so
		// both modes share one mission-to-passage table.
		if (PlayerPrefs.GetInt("GAME_TYPE") == 1) mission = PlayerPrefs.GetInt("OPEN_MISSION");
		// STEP is read for every mission but only used when the mission is 0 or below.
		int step = PlayerPrefs.GetInt("STEP");
		
		// Mission 0 or below walks through passages by STEP: STEP 0 shows passage 0, Button_Next
		// raises STEP to 1, the next visit shows passage 1, and its button resets STEP to 0. For
		// mission 33 the story-end counter is added, so counter values 0, 1 and 2 give passages 9,
		// 10 and 11 on successive visits.
		if (mission <= 0) intro_Text_cur = step;
		else if (mission == 1) intro_Text_cur = 2;
		else if (mission == 8) intro_Text_cur = 3;
		else if (mission == 11) intro_Text_cur = 4;
		else if (mission == 22) intro_Text_cur = 5;
		else if (mission == 26) intro_Text_cur = 6;
		else if (mission == 28) intro_Text_cur = 7;
		else if (mission == 32) intro_Text_cur = 8;
		else if (mission == 33) intro_Text_cur = 9 + PlayerPrefs.GetInt("BLACK TIGER STORY END");
		else if (mission == 38) intro_Text_cur = 12;
		
		// Passages 0 and 9 are three timed lines and passage 2 is two timed lines. Every other
		// index is a single block handled by Intro.
		if (intro_Text_cur == 0 || intro_Text_cur == 9) StartCoroutine(Intro_0());
		else if (intro_Text_cur == 2) StartCoroutine(Intro_1());
		else StartCoroutine(Intro());
	}
	
	/// <summary>
	/// Saves progress and asks for the next scene; both the scene name and the counter updates are
	/// chosen from intro_Text_cur.
	/// </summary>
	public void Button_Next() {
		string scene = null;
		
		// STEP only advances after passage 0, which moves the mission-0 path on to passage 1; any
		// other passage resets it to 0.
		if (intro_Text_cur == 0) PlayerPrefs.SetInt("STEP", PlayerPrefs.GetInt("STEP") + 1);
		else PlayerPrefs.SetInt("STEP", 0);
		
		// Destinations: passages 0 and 9 go to the movie scene, 1 to loading, 2, 4 and 11 to the
		// game result, and 12 to the second main scene. All others go to the mission list of the
		// current mode, with GAME_TYPE 0 picking the normal list and any other value the
		// open-mission list.
		if (intro_Text_cur == 0 || intro_Text_cur == 9) scene = "Life Of Black Tiger Scene Movie";
		else if (intro_Text_cur == 1) scene = "Life Of Black Tiger Scene Loading";
		else if (intro_Text_cur == 2 || intro_Text_cur == 4 || intro_Text_cur == 11) scene = "Life Of Black Tiger Scene Game Result";
		else if (intro_Text_cur == 12) scene = "Life Of Black Tiger Scene Main2";
		else if (PlayerPrefs.GetInt("GAME_TYPE") == 0) scene = "Life Of Black Tiger Scene Mission";
		else scene = "Life Of Black Tiger Scene Open Mission";
		
		// The scene name is sent to any component on this same GameObject that has a Move_Scene
		// method. With DontRequireReceiver a missing handler is not an error, and the message is
		// delivered before the progress writes below run.
		gameObject.SendMessage("Move_Scene", scene, SendMessageOptions.DontRequireReceiver);
		
		// This counter drives the mission-33 ending: passages 9 and 10 raise it, passage 12 leaves
		// it alone and sets END_FLAG to 2, and any other passage, including 11, resets it to 0.
		// Trace: with the counter at 0, passage 9 shows and the counter becomes 1; then 10 shows
		// and it becomes 2; then 11 shows and it resets to 0.
		if (intro_Text_cur == 9 || intro_Text_cur == 10) PlayerPrefs.SetInt("BLACK TIGER STORY END", PlayerPrefs.GetInt("BLACK TIGER STORY END") + 1);
		else if (intro_Text_cur == 12) PlayerPrefs.SetInt("END_FLAG", 2);
		else PlayerPrefs.SetInt("BLACK TIGER STORY END", 0);
	}
	
	/// <summary>
	/// Shows three lines in turn, chosen by the shared text_step and 5 seconds apart, then waits 3
	/// more seconds before enabling the button: about 13 seconds in all.
	/// </summary>
	public IEnumerator Intro_0() {
		button_next.SetActive(false);
		// text_step starts at 0 for this component and nothing resets it, so this runs once per
		// screen. The loop ends through the yield break on the last line rather than through its
		// condition.
		while(text_step <= 2) {
			// Index 0 uses the opening lines. The only other index that starts this coroutine is
			// 9, which uses the Set_Text_Intro_2 lines.
			if(intro_Text_cur == 0 ) Set_Text_Intro_0 ();
			else Set_Text_Intro_2();
			// The last line gets a shorter 3-second wait and then reveals the button instead of
			// advancing text_step further.
			if (text_step == 2) {
				yield return new WaitForSeconds(3);
				button_next.SetActive(true);
				yield break;
			}
			else yield return new WaitForSeconds(5);
			text_step++;
		}
	}
	/// <summary>
	/// Same pattern as Intro_0 with two lines: 8 seconds on the first, 3 seconds on the second,
	/// then the button, about 11 seconds in all.
	/// </summary>
	public IEnumerator Intro_1() {
		button_next.SetActive(false);
		while(text_step <= 1) {
			Set_Text_Intro_1();
			if (text_step == 1) {
				yield return new WaitForSeconds(3);
				button_next.SetActive(true);
				yield break;
			}
			else yield return new WaitForSeconds(8);
			text_step++;
		}
	}
	/// <summary>
	/// Writes the line for the current text_step of the opening passage, in the saved language.
	/// </summary>
	public void Set_Text_Intro_0() {
		string text = null;
		
		// LANGUAGE is compared against SystemLanguage enum names such as "Korean"; an unset or
		// unlisted value falls through to the English branch.
		string language = PlayerPrefs.GetString("LANGUAGE");
		if ( language == SystemLanguage.Korean.ToString()) {
			if(text_step == 0) text = "검은 호랑이로 태어난 나는 태어날때부터 부모로 부터 버림을 받았다.";
			else if(text_step == 1) text = "아무도 곁에 없었고 아무도 곁에 있으려 하지 않았다.";
			else if(text_step == 2) text = "내 눈에 보이는 모든 것들은 다 적이다. 너희 모두를 두려움에 떨게 해주겠다.";
		}else if( language == SystemLanguage.German.ToString()) {
			if(text_step == 0) text = "Als ich geworen wurde, haben meine Eltern mich verlassen, weil ich ‚schwarz‘ war.";
			else if(text_step == 1) text = "Niemand ist bei mir geblieben und niemand wollte bei mir bleiben.";
			else if(text_step == 2) text = "Alles, was ich sehen kann, ist Feind. Ihr müsst von Angst zittern.";
		}else if( language == SystemLanguage.French.ToString()) {
			if(text_step == 0) text = "J’ai été abandonné par mes parents dès ma naissance car je suis né de couleur noire.";
			else if(text_step == 1) text = "Personne n’était à mes côtés, personne ne voulait de moi.";
			else if(text_step == 2) text = "Tout ceux qui se présentent à mes yeux sont des ennemis. Je vous ferai tous trembler de peur.";
		}else if( language == SystemLanguage.Turkish.ToString()) {
			if(text_step == 0) text = "Ben Doğduğumdan Siyah doğduğum için ailemden dışlandım.";
			else if(text_step == 1) text = "Hiç kimse bana yaklaşmadı,göz vermedi.";
			else if(text_step == 2) text = "artık önüme çıkan herşey düşmanımdır. Herkezi dehşet içinde bırakacağım.";
		}else if( language == SystemLanguage.Russian.ToString()) {
			if(text_step == 0) text = "Я родился черным тигром, с рождения я был оставлен родителеями.";
			else if(text_step == 1) text = "Вокруг меня никого не было, и никто не хотел оставаться.";
			else if(text_step == 2) text = "Все, находящиеся вокруг меня, являются врагами. Я заставлю вас дрожать от страха.";
		}else if( language == SystemLanguage.Spanish.ToString()) {
			if(text_step == 0) text = "El tigre moreno fue abandonado por su padres desde que nacio.";
			else if(text_step == 1) text = "No tenia a nadie alado y tampoco querian estar alado de el.";
			else if(text_step == 2) text = "Todos lo que veo son mis enemigos.A todos ustedes les hare temblar de miedo.";
		}else {
			if(text_step == 0) text = "Born as a black tiger, I was abandoned by my parents from the time I was born.";
			else if(text_step == 1) text = "I’ve been alone and nobody was at my side.";
			else if(text_step == 2) text = "Whatever things I find are all my enemy. I will make all of you scared of me.";
		}
		
		// A text_step outside 0 to 2 matches no line and leaves text null, which is still assigned
		// to the label.
		label.text = text;
	}
	/// <summary>
	/// Two-line passage for index 2, chosen by text_step 0 or 1, with the same language order and
	/// English fallback as the other line setters.
	/// </summary>
	public void Set_Text_Intro_1() {
		string text = null;
		
		string language = PlayerPrefs.GetString("LANGUAGE");
		if ( language == SystemLanguage.Korean.ToString()) {
			// The first Korean line carries an explicit \n break inside its text; the matching
			// lines in the other languages have none.
			if(text_step == 0) text = "지금 나는 혼자다. 과거에도 혼자였고 앞으로도 혼자일 것이다. \n하지만 나는 결코 외롭지 않다. 오늘도 붉은 피를 보기 위해 새로운 사냥감을 찾아야 하기 때문이다.";
			else if(text_step == 1) text = "이런 똑같은 일들의 시간이 흘러가고 있었다.";
		}else if( language == SystemLanguage.German.ToString()) {
			if(text_step == 0) text = "Ich bin zu allein jetzt. Ich war so und ich wird so. Aber ich fühle mich nicht einsam, weil ich heute auch neue Jagdbeute finden muss, um das Blut zu sehen.";
			else if(text_step == 1) text = "Es passiert immer gleich mit der Zeit.";
		}else if( language == SystemLanguage.French.ToString()) {
			if(text_step == 0) text = "Je suis seul aujourd’hui. Je l’étais par le passé et le serai dans le futur.Pourtant je ne me sens jamais seul.Car, aujourd’hui aussi, je dois traquer du nouveau gibier et assouvir ma soif de sang frais.";
			else if(text_step == 1) text = "Cette routine se répétait.";
		}else if( language == SystemLanguage.Turkish.ToString()) {
			if(text_step == 0) text = "Ben tek başımayım.her zaman öyle oldu ve öyle olacak. Hiçbir zaman yalnız hisetmedim. Bugünde herzamanki gibi kan kokusunu aramada devam.";
			else if(text_step == 1) text = "Böyle aynı günler geçti.";
		}else if( language == SystemLanguage.Russian.ToString()) {
			if(text_step == 0) text = "Сейчас я один. Я был один в прошлом и буду один в будущем. Но я не одинок. Так как сегодня, чтобы увидеть красную кровь, я иду на охоту в поисках новой жертвы.";
			else if(text_step == 1) text = "Я занимаюсь одним и тем же, а время летит.";
		}else if( language == SystemLanguage.Spanish.ToString()) {
			if(text_step == 0) text = "Ahora estoy solo.En el pasado tambien era solo y seguire solo trabajando. Pero no me siento solitario porque hoy tengo que buscar una nueva presa para poder ver la sangre rojo.";
			else if(text_step == 1) text = "El tiempo pasa con la misma rutina.";
		}else {
			if(text_step == 0) text = "I’m alone now. I was alone and will be alone. But I’m not lonely, because, I should search for new game to see their red blood today.";
			else if(text_step == 1) text = "These things have happened again and again.";
		}
		
		label.text = text;
		
	}
	/// <summary>
	/// Three-line passage shown for index 9. Its lines are keyed by text_step exactly as in
	/// Set_Text_Intro_0, so Intro_0 can call either with the same counter.
	/// </summary>
	public void Set_Text_Intro_2() {
		string text = null;
		
		string language = PlayerPrefs.GetString("LANGUAGE");
		if ( language == SystemLanguage.Korean.ToString()) {
			if(text_step == 0) text = "나의 새끼에게는 나와 같은 어두운 과거를 만들어 주고 싶지않았다.";
			else if(text_step == 1) text = "당신의 채취가 묻어 있지 않은 곳으로 떠나려 한다. 당신을 가슴속에서 영원히 잊지 않기 위해서…";
			else if(text_step == 2) text = "나의 새끼와 함께…!";
		}else if( language == SystemLanguage.German.ToString()) {
			if(text_step == 0) text = "Ich wollte nie eine dunkle Vergangenheit, wie ich habende, meinem Junge geben.";
			else if(text_step == 1) text = "Ich werde irgendwohin gehen, wo ich ihre Spuren nicht fühlen kann, damit ich sie nie vergessen werde...";
			else if(text_step == 2) text = "Mit meinem Junge...";
		}else if( language == SystemLanguage.French.ToString()) {
			if(text_step == 0) text = "Je ne voulais pas rendre la vie de mon Petit Tigre malheureuse comme la mienne.";
			else if(text_step == 1) text = "Je veux partir là où il n’y a pas de souvenir de ma Tigresse. Pour te garder dans mon coeur pour toujours.";
			else if(text_step == 2) text = "Avec mon Petit Tigre.";
		}else if( language == SystemLanguage.Turkish.ToString()) {
			if(text_step == 0) text = "Bebek kaplana benim gibi acı bir anı vermek istemedim.";
			else if(text_step == 1) text = "Bu orman seni çok akmlıma getiriyor. Senin kokun,senin yüzün. Seni hiçbirzaman untmayacağım.";
			else if(text_step == 2) text = "Artık ben ve bebek kaplan ikimiz beraberiz...";
		}else if( language == SystemLanguage.Russian.ToString()) {
			if(text_step == 0) text = "Я не хотел, чтобы мой малыш прошёл, то что я прошёл в прошлом.";
			else if(text_step == 1) text = "Ты должен уйти туда, где не осталось твоего запаха. Чтобы не забыть тебя никогда...";
			else if(text_step == 2) text = "Вместе с детенышем...!";
		}else if( language == SystemLanguage.Spanish.ToString()) {
			if(text_step == 0) text = "Ami cachorrito no le queria dar un future oscuro como el que tuve.";
			else if(text_step == 1) text = "Voy a salir de este lugar donde no aya tus rastros.";
			else if(text_step == 2) text = "Nunca me olvidare y  siempre recordare juntos con mi cachorrito.";
		}else {
			if(text_step == 0) text = "I didn’t want my baby to face the dark past like me.";
			else if(text_step == 1) text = "I’m leaving here for a new place where I can’t find your scent. Not to forget you in my mind…";
			else if(text_step == 2) text = "With my baby…!";
		}
		
		label.text = text;
		
	}
	
	
	/// <summary>
	/// Writes a whole single passage in the saved language, then holds the button back for 5
	/// seconds. The text is set before the first yield, so it appears as soon as Start launches the
	/// coroutine.
	/// </summary>
	public IEnumerator Intro() {
		// Language is resolved the same way as in the line setters, with English as the fallback
		// for any unlisted or unset value.
		string language = PlayerPrefs.GetString("LANGUAGE");
		if (language == SystemLanguage.Korean.ToString()) {
			// Only indexes 1, 3 to 8 and 10 to 12 have passages here. Any other value skips
			// Set_Text and leaves the label with whatever it already held. For example, a
			// mission-33 counter of 4 gives index 13.
			if(intro_Text_cur == 1)
				Set_Text("내가 가장 싫어하는 인간이라는 동물. \n" + 
				         "그들은 더러운 냄새를 풍기고 다닌다. \n" +
				         "너희들은 절대 이곳을 지나갈수 없을 것이다.");
			else if(intro_Text_cur == 3)
				Set_Text("늑대들과의 치열한 싸움으로 지쳐가고 있을 즈음, \n" + 
				         "어디선가 나타난 암컷 호랑이. \n" +
				         "우리 만남의 시작이었다.");
			else if(intro_Text_cur == 4)
				Set_Text("암컷 호랑이와의 새로운 시작. \n" +
				         "누군가와 같이 있을 수 있다는 행복. \n" +
				         "태어나 처음으로 느껴보는 감정이다. \n" +
				         "내 운명의 암컷 호랑이를 영원히 지켜줄 것이다.");
			else if(intro_Text_cur == 5)
				Set_Text("암컷 호랑이가 드디어 출산을 했다. \n" +
				         "태어난 녀석은 나와 같은 흑호가 아니라서 다행이다. 정말 다행이다. \n" +
				         "내 사랑하는 가족은 목숨을 바쳐서라도 지킬것이다.");
			else if(intro_Text_cur == 6) Set_Text("인간들의 무분별한 사냥과 개발로 인해서 점점 숲이 죽어가고 있다.");
			else if(intro_Text_cur == 7) Set_Text("인간들이 독을 강물에 뿌렸다. \n" + 
				                             "아무것도 모르는 동물들이 강물을 마시고 점점 죽어가고 있다.");
			else if(intro_Text_cur == 8) Set_Text("나의 사랑스런 암컷 호랑이가 죽었다. \n" +
				                             "참을 수 없는 분노가 치밀어 오른다. \n" +
				                             "하지만 찾아야한다. \n" + 
				                             "인간놈들이 잡아간 내 새끼를 찾아야한다.\n" +
				                             "너희 인간놈들을 찾아 모두 갈기갈기 찢어 죽이리라.");
			else if(intro_Text_cur == 10) Set_Text("나는 아직도 그날의 일을 잊지 못하고 있다. 숨어서 봐야만 했던 어머니의 죽음을...");
			else if(intro_Text_cur == 11) Set_Text("그날 이후로 매일 같은 꿈을 꾸는 악몽에 시달리고 있다. \n검은 호랑이 너는 내가 반드시 죽일 것이다.");
			else if(intro_Text_cur == 12) Set_Text("어머니가 눈앞에 계신다. \n" +
			                                       "너무도 보고싶던 나의 어머니. \n" +
			                                       "이제 다시는 헤어지지 않을것이다.");
		}else if (language == SystemLanguage.German.ToString()) {
			if(intro_Text_cur == 1) 
				Set_Text("Ich hasse den Tier am meisten, heißt ‚Mensch‘. Es riecht widerlich bei den. Ihr könnt nie hier durchgehen.");
			else if(intro_Text_cur == 3) 
				Set_Text("Als ich müde mit heftigem Kampf war, hat ein weiblicher Tiger sich gezeigt. Es war Anfang unserer Geschichte.");
			else if(intro_Text_cur == 4) 
				Set_Text("Neuer Anfang mit ihr. Der Glück, der mit jemandem zusammen zu bleiben meint. Ich fühle solches zum ersten Mal in meinem Leben. Sie, mein Schicksal werde ich für ewig schützen.");
			else if(intro_Text_cur == 5) 
				Set_Text("Endlich hat sie entbunden. Zum Glück ist das Kind ist kein Schwarztiger. Meine liebe Familie werde ich mit Gefahr des Lebens schützen.");
			else if(intro_Text_cur == 6) Set_Text("Wald leidet an unbesonnenen Bauen und Jagden von Menschen.");
			else if(intro_Text_cur == 7) Set_Text("Menschen haben Gift im Fluß gestreut. Tiere, die nichts wissen, haben das Flusswasser getrunken und sie sind auf Weg zum Tod.");
			else if(intro_Text_cur == 8) Set_Text("Meine liebe Frau ist ums Leben gekommen. Ich bin in große Rage geraten. Aber ich muss finden, ich muss von Menschen genommenes Junge finden. Ich will euch allle finden und zerreißend töten.");
			else if(intro_Text_cur == 10) Set_Text("Ich erinnere mich noch an dem Tag. Der Tod der Mutter, den ich mich versteckend sehen musste...");
			else if(intro_Text_cur == 11) Set_Text("Nach dem Tag, leide ich unter gleiche Albträume Tag für Tag. Den Schwarztiger, werde ich jedenfalls töten.");
			else if(intro_Text_cur == 12) Set_Text("Mutter steht vor mir. Ich habe sie so vermisst. Ich werde mich nie von Mutter trennen.");
		}else if (language == SystemLanguage.French.ToString()) {
			if(intro_Text_cur == 1) 
				Set_Text("Les hommes, ces animaux que je hais le plus au monde et qui répandent leurs odeurs fétides partout où ils passent. Ils ne pourront jamais passer par ici.");
			else if(intro_Text_cur == 3) 
				Set_Text("Alors que j’étais sur le point de m’épuiser dans cette bataille sanguinaire, une tigresse apparaît de nulle part. C’était le début de notre rencontre.");
			else if(intro_Text_cur == 4) 
				Set_Text("Nouveau départ avec laTigresse. Le bonheur d’être avec quelqu’un d’autre. C’est un sentiment que je n’ai jamais ressenti dans ma vie. Je protégerai la Tigresse qui est mon destin.");
			else if(intro_Text_cur == 5) 
				Set_Text("La Tigresse a enfin accouché. Le Petit Tigre n’est heuresement pas de couleur noire comme moi. C’est vraiment mieux ainsi. Je sacrifiererai jusqu’à ma vie pour protéger ma chère famille.");
			else if(intro_Text_cur == 6) Set_Text("La forêt est mourante à cause des chasse et de surexploitation.");
			else if(intro_Text_cur == 7) Set_Text("Les hommes ont empoisonné la rivière. La mort d’animaux innocents qui ont bu de l’eau de la rivière est de plus en plus fréquente.");
			else if(intro_Text_cur == 8) Set_Text("Ma Tigresse bien aimée est morte. Une colère incontrôlable monte en moi. Pourtant il faut le retrouver. Il faut retrouver le Petit Tigre que les hommes ont enlevé. Je tuerai les hommes en quatre morceaux.");
			else if(intro_Text_cur == 10) Set_Text("Aujourd’hui encore, je ne peux pas oublier ce qui s’est passé ce jour-là. La mort de ma mère à laquelle j’ai assisté en cachette.");
			else if(intro_Text_cur == 11) Set_Text("Depuis ce jour-là, je fais tous les jours le même cauchemar. Tigre Noir, je te tuerai moi-même.");
			else if(intro_Text_cur == 12) Set_Text("Ma mère est devant mes yeux. Ma mère qui me manquait tant. On ne se séparera plus jamais.");
		}else if (language == SystemLanguage.Turkish.ToString()) {
			if(intro_Text_cur == 1) 
				Set_Text("İnsanlar, onları nefret ederim. En nefret ettiğim hayvanlardır onlar. Pis kokan hayvanlar burda geçemicekler.");
			else if(intro_Text_cur == 3) 
				Set_Text("Kurtlarla savaşmaktan yürütmek üzereyken, hiçbiryerden çıkan bir dişi kaplan. Onunla buluşmamız üyle başladı.");
			else if(intro_Text_cur == 4) 
				Set_Text("Dişi kaplanla yeni bir başlangıç. Biriyle birlikte olmak ne mutluymuş. Dişi kaplanı artık hayatım pahasına koruyacağım.");
			else if(intro_Text_cur == 5) 
				Set_Text("Bebek kaplan sonunda dünyaya çıktı. Neyseki bebek benim gibi siyah değil. Artık  Ailemi ne pahasına koruyacağım.");
			else if(intro_Text_cur == 6) Set_Text("İnsanlarla kavga yüzünden orman perişan oluyor.");
			else if(intro_Text_cur == 7) Set_Text("İnsanlar nehre zehir atıkları attılar. Hiçbirşey bilmiyen ormanın hayvanları be suyu içip ölüyörlar.");
			else if(intro_Text_cur == 8) Set_Text("Sevgili dişi kaplanım insanların eline öldü. Öfkem gözümü karartmak üzere Ama önce insanların kaçırdığı bebek kaplanı bulmam gerek.");
			else if(intro_Text_cur == 10) Set_Text("Be hayla o anı unutamıyorum. Annemin ölümünü uzaktan görmek...");
			else if(intro_Text_cur == 11) Set_Text("O günden sonra her gün aynı rüyayı görüyorum. Siyah kaplanı mutlaka öldürmeliyim.");
			else if(intro_Text_cur == 12) Set_Text("Annemin hayali göz önümde... Ne Kadarda özlemişim onun yüzünü. Artık onunlar hep birlikte olacağım.");
		}else if (language == SystemLanguage.Russian.ToString()) {
			if(intro_Text_cur == 1) 
				Set_Text("Я больше всего ненавижу людей. Они распространяют неприятный запах. Вы никогда не сможете пройти здесь.");
			else if(intro_Text_cur == 3) 
				Set_Text("Уставший в ожесточенном бою с волками, вдруг появилась тигрица. Это было началом нашей встречи.");
			else if(intro_Text_cur == 4) 
				Set_Text("Новое начало с тигрицей. Счастье, испытываемое, находясь с кем-либо. Это чувство, испытываемое в первый раз. Я буду вечно защищать тигрицу.");
			else if(intro_Text_cur == 5) 
				Set_Text("Тигрица, наконец-то, родила ребёнка. Я благодарен, что родившийся ребёнок не черный тигр. Я очень благодарен. Я буду защищать свою семью любой ценой.");
			else if(intro_Text_cur == 6) Set_Text("В связи с неконтролируемым развитием человеческой охоты, леса постепенно погибают.");
			else if(intro_Text_cur == 7) Set_Text("Люди растворили яд в реке. Ничего не знавшие животные, выпив воду, умирали.");
			else if(intro_Text_cur == 8) Set_Text("Моя любимая тигрица умерла. Нетерпимая злость поднялась у меня. Но надо найти. Надо найти детеныша, которого украли люди. Найти людей и убить их всех.");
			else if(intro_Text_cur == 10) Set_Text("Я до сих пор не могу забыть тот день. Видеть смерть матери, спрятавшись…");
			else if(intro_Text_cur == 11) Set_Text("С тех пор каждый день меня мучает один и тот же сон. Я обязательно убью черного тигра.");
			else if(intro_Text_cur == 12) Set_Text("Мать стоит перед глазами. Я так хотел увидеть мать. Теперь никогда не разлучимся с матерью.");
		}else if (language == SystemLanguage.Spanish.ToString()) {
			if(intro_Text_cur == 1) 
				Set_Text("Lo que mas no me gusta es el animal humano.Ellos andan apestosos.Ustedes nunca podran pasar por este lugar.");
			else if(intro_Text_cur == 3) 
				Set_Text("Estaba cansado por la lucha feroz contra los lobos en ese momento aparecio una tigre hembra asi comenzo nuestro encuentro.");
			else if(intro_Text_cur == 4) 
				Set_Text("Nuevo encuentro con la tigre.La felicidad de poder estar con alguien.Primera vez que siento esta emocion.Mi destino a la tigresa te voy a proteger para siempre.");
			else if(intro_Text_cur == 5) 
				Set_Text("Finalmente dio la luz.Por suerte este tigre bebe no se parecia a mi de tigre moreno. Meno mal.Voy a sacrificar mi vida hasta el ultimo momento para protejer a mis amada familias.");
			else if(intro_Text_cur == 6) Set_Text("Debido al desarrollo incontrolable de la cazardia de los humanos el bosque se esta muriendo poco a poco.");
			else if(intro_Text_cur == 7) Set_Text("Los humanos pucieron veneno en el rio.Los animales sin saber estan tomando el agua del rio y se estan muriendo.");
			else if(intro_Text_cur == 8) Set_Text("Mi amada tigre hembra se murio.No puedo soportar el enojo me esta subiendo la colera.Pero tengo que buscar.Los humanos se llevaron a mi hijito al tigre cachorro tengo que encontrar.A ustedes seres humanos los voy a encontrar a todos y los voy a matar cruelmente.");
			else if(intro_Text_cur == 10) Set_Text("Todavia no puedo olvidar de ese dia.Ver la muerte de mi madre esccondido…");
			else if(intro_Text_cur == 11) Set_Text("Desde ese momento todos los dias sueño el mismo pesadilla.Tigre moreno sin falta a vos te voy a matar.");
			else if(intro_Text_cur == 12) Set_Text("Mi madre esta en mi vista.Tanto que la extrañe a mi madre. Ahora no volvere a separar de mi madre.");
		}else {
			if(intro_Text_cur == 1) 
				Set_Text("Animal called as human is what I dislike the most. They smell bad. You are not going to pass by here alive.");
			else if(intro_Text_cur == 3) 
				Set_Text("While I was tired of fighting with the wolves, a female tiger appeared from somewhere. We met there for the first time.");
			else if(intro_Text_cur == 4) 
				Set_Text("My new life with a female tiger. – A happiness of getting together. The is the first feeling of all my life. I’ll protect my fate forever.");
			else if(intro_Text_cur == 5) 
				Set_Text("The female tiger finally gave birth to a baby. It’s good to find the baby is not a black one like me. I’m lucky. I’ll protect my loving family with all my life.");
			else if(intro_Text_cur == 6) Set_Text("The forest is dying of reckless hunting and development by human.");
			else if(intro_Text_cur == 7) Set_Text("Human poisoned the river. Without knowing anything, animals are dying after drinking the river.");
			else if(intro_Text_cur == 8) Set_Text("My loving female tiger was dead. Unbearable rage is flaring up. But I should endure. I should find my baby taken by the baddy human. I’ll tear off all the baddy human.");
			else if(intro_Text_cur == 10) Set_Text("I don’t forget the day yet. I had to see the death of my mother in hiding.");
			else if(intro_Text_cur == 11) Set_Text("From that day forward, I’m suffering from nightmares. I’ll definitely kill you, the black tiger.");
			else if(intro_Text_cur == 12) Set_Text("My mother is just in front of me. How much I missed her. We won’t be parted again.");
		}
		
		// The button is hidden only after the text is set, and nothing yields before the wait, so
		// it cannot appear until the full 5 seconds have passed.
		button_next.SetActive(false);
		yield return new WaitForSeconds(5);
		button_next.SetActive(true);
	}

	/// <summary>
	/// Wrapper that Intro uses so each passage is one call; it replaces the label text rather than
	/// appending to it.
	/// </summary>
	public void Set_Text(string _text) {
		label.text = _text;
	}
}
