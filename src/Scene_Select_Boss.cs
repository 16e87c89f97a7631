/*
 * Runs a boss-selection screen: it previews one raid boss model at a time, shows or locks the hunt
 * button by player grade, and sends button presses on to other scenes. Start sets the
 * encrypted-prefs key table, resets the mode flags and calls Create_Character, which the gate,
 * previous and next buttons also funnel through. Create_Character reads the gate and that gate's
 * remembered index from PlayerPrefs, asks Get_Respawn for a spawn Transform, loads a model named
 * after it, checks the grade table, saves the boss name and fills the labels via Set_Label. Scene
 * changes go out as Move_Scene messages on this GameObject.
 */
using UnityEngine;

public class Scene_Select_Boss : MonoBehaviour 
{
	/// <summary>
	/// Spawn points for gate 0. Each Transform's GameObject name is also the model name loaded from
	/// Resources and the boss name matched by Set_Label and Button_Hunting, so renaming one changes
	/// which boss appears and where hunting leads.
	/// </summary>
	public Transform[] respawn_hellgate_1;
	public Transform[] respawn_hellgate_2;
	public Transform[] respawn_hellgate_3;
	/// <summary>
	/// Gates 1 to 3 work the same way; hellgate_level_select values 0 to 3 pick among these four
	/// arrays in order.
	/// </summary>
	public Transform[] respawn_hellgate_4;

	/// <summary>
	/// Filled by Set_Label: label_camp gets the short title and label_content_camp the long
	/// description of the current boss.
	/// </summary>
	public UILabel label_content_camp;
	public UILabel label_camp;

	/// <summary>
	/// Gate index 0 to 3 read from HELLGATE_LEVEL_SELECT; PlayerPrefs.GetInt returns 0 for a
	/// missing key, so a first visit shows gate 0.
	/// </summary>
	int hellgate_level_select;

	/// <summary>
	/// The previewed model instance; Create_Character destroys it before spawning the next, so only
	/// one preview exists at a time.
	/// </summary>
	public GameObject create_boss;
	/// <summary>
	/// Name of the spawn Transform behind the current preview; it drives Set_Label, Button_Hunting
	/// and the LOAD_RAID_BOSS pref.
	/// </summary>
	public string create_boss_name;

	/// <summary>
	/// After each Create_Character exactly one of these two is active: button_hunting when the
	/// grade meets the table entry, button_lock otherwise.
	/// </summary>
	public GameObject button_hunting;
	public GameObject button_lock;

	/// <summary>
	/// Index into the current gate's respawn array, remembered per gate under
	/// HELLGATE_LEVEL_SELECT_CUR_ plus the gate number.
	/// </summary>
	public int character_focus;
	/// <summary>
	/// Last valid index of the current gate's array, set by Get_Respawn and used by the previous
	/// and next buttons to wrap around.
	/// </summary>
	public int character_focus_max;

	/// <summary>
	/// Enabled only while the hunt is locked, showing the grade the player still needs.
	/// </summary>
	public UILabel label_limited_level;
	/// <summary>
	/// Read by Toggle_Game_mode_single to decide the BOSS_SINGLE_FLAG value.
	/// </summary>
	public UIToggle toggle_single;
	void Start ()
	{
		// Removes any banner ad view still alive from an earlier scene; the null check skips this
		// when no banner was created.
		if(Admob.bannerView != null)
			Admob.bannerView.Destroy();

		// The key table is filled here, before Create_Character reads PLAYER_GRADE through
		// EncryptedPlayerPrefs, so that read happens with the keys already in place.
		EncryptedPlayerPrefs.keys = new string[21];
		EncryptedPlayerPrefs.keys[0] = "<ENCRYPTION_KEY_1>";
		EncryptedPlayerPrefs.keys[1] = "<ENCRYPTION_KEY_2>";
		EncryptedPlayerPrefs.keys[2] = "<ENCRYPTION_KEY_3>";
		EncryptedPlayerPrefs.keys[3] = "<ENCRYPTION_KEY_4>";
		EncryptedPlayerPrefs.keys[4] = "<ENCRYPTION_KEY_5>";
		EncryptedPlayerPrefs.keys[5] = "<ENCRYPTION_KEY_6>";
		EncryptedPlayerPrefs.keys[6] = "<ENCRYPTION_KEY_7>";
		EncryptedPlayerPrefs.keys[7] = "<ENCRYPTION_KEY_8>";
		EncryptedPlayerPrefs.keys[8] = "<ENCRYPTION_KEY_9>";
		EncryptedPlayerPrefs.keys[9] = "<ENCRYPTION_KEY_10>";
		EncryptedPlayerPrefs.keys[10] = "<ENCRYPTION_KEY_11>";
		EncryptedPlayerPrefs.keys[11] = "<ENCRYPTION_KEY_12>";
		EncryptedPlayerPrefs.keys[12] = "<ENCRYPTION_KEY_13>";
		EncryptedPlayerPrefs.keys[13] = "<ENCRYPTION_KEY_14>";
		EncryptedPlayerPrefs.keys[14] = "<ENCRYPTION_KEY_15>";
		EncryptedPlayerPrefs.keys[15] = "<ENCRYPTION_KEY_16>";
		EncryptedPlayerPrefs.keys[16] = "<ENCRYPTION_KEY_17>";
		EncryptedPlayerPrefs.keys[17] = "<ENCRYPTION_KEY_18>";
		EncryptedPlayerPrefs.keys[18] = "<ENCRYPTION_KEY_19>";
		EncryptedPlayerPrefs.keys[19] = "<ENCRYPTION_KEY_20>";
		EncryptedPlayerPrefs.keys[20] = "<ENCRYPTION_KEY_21>";

		// Each visit starts as non-single and normal mode (both 0); the toggle callbacks change
		// these only after this reset.
		PlayerPrefs.SetInt("BOSS_SINGLE_FLAG", 0);
		PlayerPrefs.SetInt("BOSS_MODE", 0);

		// Builds the first preview from whatever gate and index were saved on a previous visit.
		Create_Character();

	}
	/// <summary>
	/// Rebuilds the whole preview from saved prefs, not from fields, so every caller must write
	/// HELLGATE_LEVEL_SELECT or the per-gate index first. Order matters: the gate and index are
	/// read, the spawn is chosen and clamped, the model is swapped, the lock state is set, and only
	/// then are the name saved and the labels filled.
	/// </summary>
	void Create_Character()
	{
		hellgate_level_select = PlayerPrefs.GetInt("HELLGATE_LEVEL_SELECT");
		// The key carries the gate number, e.g. HELLGATE_LEVEL_SELECT_CUR_2, so each gate keeps
		// its own index, which reads as 0 when never saved.
		character_focus = PlayerPrefs.GetInt("HELLGATE_LEVEL_SELECT_CUR_" + hellgate_level_select);
		
		Debug.Log("hellgate_level_select:  " + hellgate_level_select);
		Debug.Log("character_focus:  " + character_focus);

		// Unity's bool conversion is false for a missing or destroyed object, so the first call
		// skips this; DestroyImmediate removes the old preview at once rather than at frame end,
		// before the new one is created.
		if(create_boss)
			DestroyImmediate(create_boss);

		// Must run before raid_level_focus is computed: Get_Respawn may reset character_focus to 0
		// and sets character_focus_max, and the steps below use those updated values.
		Transform spawn = Get_Respawn();
		string character = spawn.gameObject.name;

		Debug.Log("character :" + character);
		// Loads the prefab at Raid Monsters/model/ plus the spawn name; a spawn named GOLEM loads
		// Raid Monsters/model/GOLEM, so each spawn Transform needs a prefab of the same name under
		// a Resources folder.
		create_boss = Instantiate(Resources.Load("Raid Monsters/model/" + character,typeof(GameObject)),Vector3.zero,Quaternion.identity)as GameObject;
		Debug.Log("player_character :" + create_boss);
		// The model is spawned at the origin and then moved, so it takes both position and
		// rotation from the spawn Transform.
		create_boss.transform.position = spawn.position;
		create_boss.transform.rotation = spawn.rotation;

		// START_CHARACTER is shifted down by one to give the slot index, so a stored 1 reads
		// PLAYER_GRADE_0.
		int start_character = PlayerPrefs.GetInt("START_CHARACTER") - 1;
		int player_grade = EncryptedPlayerPrefs.GetInt("PLAYER_GRADE_" + start_character);

		Debug.Log("player_grade: " + player_grade);
		// Required grade per boss slot across all gates: 23 entries, index 0 to 22, laid out as
		// gate 0 from 0, gate 1 from 12, gate 2 from 19 and gate 3 fixed at 22.
		int[] limited_level= {0, 3, 4, 5, 6, 7, 8, 9, 10, 13, 15, 18, 20, 23, 25, 28, 30, 33, 35, 40, 45, 50, 60};

		// Maps gate and index to a table slot. Examples: gate 1 index 2 gives 14, needing grade
		// 25; gate 2 index 1 gives 20, needing 45; gate 0 index 0 gives 0, so any grade of 0 or
		// more unlocks it.
		int raid_level_focus = 0;
		if(hellgate_level_select == 0)
		{
			raid_level_focus = character_focus;
		}
		else if(hellgate_level_select == 1)
		{
			raid_level_focus = 12 + character_focus;
		}
		else if(hellgate_level_select == 2)
		{
			raid_level_focus = 19  + character_focus;
		}
		else if(hellgate_level_select == 3)
		{
			// Gate 3 ignores character_focus, so every boss there shares the last entry and needs
			// grade 60.
			raid_level_focus = 22;
		}
		Debug.Log("raid_level_focus: " + raid_level_focus);
		// A grade equal to the requirement unlocks: grade 25 at slot 14 shows the hunt button and
		// hides the lock and label.
		if(player_grade >= limited_level[raid_level_focus])
		{
			button_hunting.SetActive(true);
			button_lock.SetActive(false);
			label_limited_level.enabled = false;
		}
		else
		{
			button_hunting.SetActive(false);
			button_lock.SetActive(true);
			label_limited_level.enabled = true;
			// The label shows the table value itself, e.g. slot 20 gives Limited Level 45.
			label_limited_level.text = "Limited Level " + limited_level[raid_level_focus];
		}

		create_boss_name = character;
		// Saved so a later scene can tell which boss was chosen; it is written whether or not the
		// hunt is locked.
		PlayerPrefs.SetString("LOAD_RAID_BOSS",create_boss_name);
		
		// Runs after create_boss_name is set, since Set_Label reads that field rather than taking
		// a parameter.
		Set_Label();
	}
	/// <summary>
	/// Picks the title and description by exact, case-sensitive match on create_boss_name, which is
	/// the spawn name as spelled in the scene, mixed case included (ogre, TROLL, Snow_queen). A
	/// name with no branch leaves both labels showing the previous boss's text.
	/// </summary>
	void Set_Label()
	{
		if(create_boss_name == "MUMMY")
		{
			label_camp.text = "MUMMY";
			label_content_camp.text = "A Mummy is a deceased animal or human whose skin and organs have been preserved by either intentional or accidental exposure to chemicals, extreme cold, very low humidity, or lack of air. Mummies of humans and other animals have been found on every continent, both as a result of natural preservation through unusual condition, and as cultural artifacts. Mummies have many powers provided to them by their cursed nature which only grow stronger as they consume the living";
		}
		else if(create_boss_name == "ogre")
		{
			label_camp.text = "ORGE";
			label_content_camp.text = "Ogres are creatures that patrol woodlands in search of humans to eat. They are very dangerous and, if sighted, one should flee before it sees its new prey. Ogres sometimes kill for enjoyment. Ogres tend to be stupid, lazy and vain. In some physical descriptions they have horns and fangs. In European mythology, the term Ogre is often interchangeable with Troll and Giant, and this has led to relations between these creatures in popular fantasy and role-playing games.";
		}
		else if(create_boss_name == "TROLL")
		{
			label_camp.text = "TROLL";
			label_content_camp.text = "A troll is a supernatural being in Norse mythology and Scandinavian folklore. In origin, troll may have been a negative synonym for a jötunn (plural jötnar). In Old Norse sources, beings described as trolls dwell in isolated rocks, mountains, or caves, live together in small family units, and are rarely helpful to human beings.Later, in Scandinavian folklore, trolls became beings in their own right, where they live far from human habitation, are not Christianized, and are considered dangerous to human beings. Depending on the region from which accounts of trolls stem, their appearance varies greatly; trolls may be ugly and slow-witted, or look and behave exactly like human beings, with no particularly grotesque characteristic about them.";
		}
		else if(create_boss_name == "skeleton")
		{
			label_camp.text = "SELETON";
			label_content_camp.text = "A Skeleton is the internal framework of most vertebrates. However, after the flesh of a dead individual has decayed away, necromancy can be employed to raise it in a similar fashion to other mindless undead, such as zombies. In fact, if the necromantic spell employed to raise a zombie does not prevent decay, a zombie will eventually become a skeleton.";
		}
		else if(create_boss_name == "CYCLOP")
		{
			label_camp.text = "CYCLOP";
			label_content_camp.text = "The cyclops is generally described as a one-eyed monster possessing a huge body and, sometimes, fearsome tusks. Their skin is much tougher than a human's, and usually in human-like or brown/green/red/gray tone, and their hands and feet are usually drawn as having three to five digits, some depictions showing them with elephant-like feet. As the skin is usually shown to be tough enough to protect them from the ancient Greek bronze weapons and arrows, the eye is sometimes the only weak spot of a cyclops. Sharp claws, pointy ears, either fat or muscular bodies and one or more horns are not uncommon in modern sources, most likely to make them more monstrous than their mythological counterparts. The size of the adult cyclops can vary by source, but as primordial beings,";
		}
		else if(create_boss_name == "GOLEM")
		{
			label_camp.text = "GOLEM";
			label_content_camp.text = "A Golem is a legendary creature in Jewish folklore. They are animated anthropomorphic beings, magically created entirely from inanimate matter (usually out of stone and clay.) Golems are passive creatures, but because of stereotyping, many non-Jewish appearances portray the Golem as violent. An average golem is a large, tall monster; it is humongous and heavy, and its forehead is marked with holy words. It follows whatever its creator tells it to do. Golems in the Jewish tradition have no souls; they are like robots. It is on very rare occasion that they can speak. They receive orders either verbally or through magical slips of paper put under their tongues or in some myths in compartments in their heads. In some fiction stories (such as Discworld)";
		}
		else if(create_boss_name == "CHIMERA")
		{
			label_camp.text = "CHIMERA";
			label_content_camp.text = "Homer's brief description in the Iliad is the earliest surviving literary reference: a thing of immortal make, not human, lion-fronted and snake behind, a goat in the middle, and snorting out the breath of the terrible flame of bright fire. Elsewhere in the Iliad, Homer attributes the rearing of Chimera to Amisodorus. Hesiod's Theogony follows the Homeric description: he makes the Chimera the issue of Echidna: She was the mother of Chimaera who breathed raging Greek. An autonomous tradition, one that did not rely on the written word, was represented in the visual repertory of the Greek vase-painters. The Chimera first appears at an early stage in the repertory of the proto-Corinthian pottery-painters, providing some of the earliest identifiable mythological scenes";
		}
		else if(create_boss_name == "Hellhound")
		{
			label_camp.text = "HELL HOUND";
			label_content_camp.text = "Hellhounds are said to be the hunting team of Satan. If you see 3 in your life, you will die. They are usually described as large black dogs with red eyes that are 6-7 feet long. They are fierce hounds that have a durable, powerful body that's always burning uncontrollably with seething desire, and they have a severely ferocious disposition like hellfire. With their excellent sense of smell, they acutely sense the odor of the human men who will end up as their prey, and attack and rape them as soon as they find them without any regard for consent.";
		}
		else if(create_boss_name == "VAMPIRE")
		{
			label_camp.text = "VAMPIRE";
			label_content_camp.text = "Vampires are mythical beings who subsist by feeding on the life essence (usually blood) of living creatures. In folkloric tales, vampires often visited loved ones and caused mischief or deaths in the neighborhood they inhabited when they were alive. A vampire's appearance is the same as when they were humans, however they have common features, such as fangs, which usually descend at will, when they're about to feed, threatened, or attacking. Vampirism is spread by the ingestion of vampire blood or by its direct introduction to the human blood stream. Newly turned vampires are confused and disoriented, especially while adjusting to the overwhelmingly sharp senses and sensitivity to light. Bloodlust usually sets in after and drives the newborns into a killing spree.";
		}
		else if(create_boss_name == "wyvern")
		{
			label_camp.text = "WYVERN";
			label_content_camp.text = "They have been spotted in almost every area, but they mainly live in the volcano and the swamp. They travel in groups and live in damp, water-rich areas such as the Tower, Jungles, Swamp, and Gorge. However Wyvern is known to migrate to areas of extreme heat, namely Volcanoes and Deserts, making them widely adapted to any subtropical environment. They attack by spitting poison and use a variety of melee attacks, such as flicks of the tail and flying tackles. These attacks are not extremely dangerous but offer great annoyance if the hunter is engaged with a larger, more attention-demanding foe.";
		}
		else if(create_boss_name == "gargoyle")
		{
			label_camp.text = "GARGOYLE";
			label_content_camp.text = "A Gargoyle is a living monster that was made of stones. They come in many varieties: some are full bodied, often with wings; others are simply disembodied visages that simply watch (having only half a body.) Gargoyles are not the same as other stone beings, such as the Golem as Gargoyles are always in the form of in-human, possibly demonic, creatures. They stand guard in gothic-style structures, such as Cathedrals and European castles. It has also been said that Gargoyles only come alive to fend off evil, which would explain them being found on churches commonly. So there is a possibility that Gargoyles just look evil and scary to fend off bad intruders. (It is also said in some small legends that they are a type of lesser guardian angel that is sometimes often considered";
		}
		else if(create_boss_name == "Cave_Monster")
		{
			label_camp.text = "CAVE MONSTER";
			label_content_camp.text = "When a human is exposed to the parasite, their body gradually mutates into a form better suited for a cave environment. It is unknown how long the transformation takes. These monsters have the ability to see with echolocation, can fly, swim, and are smart enough to lay traps and steal vital supplies from potential victims. They are, however, sensitive to bright light and focused sonic waves.";
		}
		else if(create_boss_name == "CYCLOP_big")
		{
			label_camp.text = "CYCLOP BOSS";
			label_content_camp.text = "Cyclops Big is slightly larger than normal cyclops, but generally looks identical. Cyclops Big’s weapon of choice seems to be the most common blunt ones, such as a large wooden club, giant ax, trees and even large rocks. Although the Cyclops Big is usually shown to have human-like faces, with humanoid noses, beard and hair, they are sometimes shown to have different features, such as having no hair of any kind and having snake-like snouts. As a result of their large size they are prone to sloth and apathy, most of the race being quite neutral.";
		}
		else if(create_boss_name == "CERBERUS")
		{
			label_camp.text = "CERBERUS";
			label_content_camp.text = "Cerberus was the gigantic hound which guarded the gates of Haides. He was posted to prevent ghosts of the dead from leaving the underworld. Kerberos was described as a three-headed dog with a serpent's tail, a mane of snakes, and a lion's claws. Some say he had fifty heads, though this number might have included the heads of his serpentine mane. There have been many attempts to explain the depiction of Cerberus. A 2nd century CE Greek known as Heraclitus the paradoxographer - not to be confused with the 5th century BCE Greek philosopher Heraclitus - claimed euhemeristically that Cerberus had two pups that were never away from their father, and that Cerberus was in fact a normal (though very large) dog, but that artists incorporating the two pups into their work made it appear as if his two children were in fact extra heads.";
		}
		else if(create_boss_name == "Demon")
		{
			label_camp.text = "DEMON";
			label_content_camp.text = "Cerberus was the gigantic hound which guarded the gates of Haides. He was posted to prevent ghosts of the dead from leaving the underworld. Kerberos was described as a three-headed dog with a serpent's tail, a mane of snakes, and a lion's claws. Some say he had fifty heads, though this number might have included the heads of his serpentine mane. There have been many attempts to explain the depiction of Cerberus. A 2nd century CE Greek known as Heraclitus the paradoxographer - not to be confused with the 5th century BCE Greek philosopher Heraclitus - claimed euhemeristically that Cerberus had two pups that were never away from their father, and that Cerberus was in fact a normal (though very large) dog, but that artists incorporating the two pups into their work made it appear as if his two children were in fact extra heads.";
		}
		else if(create_boss_name == "bullhound")
		{
			label_camp.text = "BULL HOUND";
			label_content_camp.text = "There are things that roam the realms of the other worlds that give even demons a shiver. The Bull hound is one of those creatures. Being worse than beast or demon, it combines the most fearsome and most dangerous traits of both kinds to an amalgam of fearsome power. Containing the malice and ferocity of three demons, the Hellhound uses the malignant abilities of its three heads to cause as much damage as it can. Said to be three times meaner than the average hellbeast, its three heads are so frightening in their hellish rage that lesser men are said to have died already on sight of this walking menace of ichor and fangs. Sometimes one of these demon beasts is captured and trained by powerful demons to something that could be vaguely called a forced loyalty to their fearsome masters. As long as they respect their masters as the stronger one";
		}
		else if(create_boss_name == "EVIL_WATCHER")
		{
			label_camp.text = "EVIL WATCHER";
			label_content_camp.text = "Evil Watcher is a physically harmless monster in the same class as a floating eye. Being basically giant, monocular eyeballs, they can safely be assumed to perform many functions of a living being (such as eating and drinking) using magic, though it is possible that they have fewer needs than more conventional living beings.\u2003One researcher has asserted that Evil Eyes do not eat or drink, but do sleep. Eat thou not the bread of him that hath an evil Watcher, neither desire thou his dainty meats.";
		}
		else if(create_boss_name == "fishman")
		{
			label_camp.text = "FISHMAN";
			label_content_camp.text = "The Fish-man is portrayed as a tall and scaly amphibian humanoid with webbed hands. He is most often colored dark green. He is also very physically strong, and an expert swimmer. He seems to be strong in water, as if it rejuvenates him. He also might have a weakness in fire, causing him the shed his gills. Finally, he seems to have a liking for young, beautiful women. Little is known about where the Gill-man came from. One source says he is the last surviving member of a cannibalistic alien race. However, the most accepted is that he is the sole survivor of an amphibious race of humanoid that thrived in the Devonian period.";
		}
		else if(create_boss_name == "TREE_ENT")
		{
			label_camp.text = "TREE ENT";
			label_content_camp.text = "Tree Ent is large Man-like, almost Troll-like, figure, at least fourteen foot high, very sturdy, with a tall head, and hardly any neck. Whether it was clad in stuff like green and grey bark, or whether that was its hide, was difficult to say. At any rate the arms, at a short distance from the trunk, were not wrinkled, but covered with a brown smooth skin. The large feet had seven toes each. The lower part of the long face was covered with a sweeping grey beard, bushy, almost twiggy at the roots, thin and mossy at the ends. But at the moment the hobbits noted little but the eyes. These deep eyes were now surveying them, slow and solemn, but very penetrating.";
		}
		else if(create_boss_name == "DRAGONIDE")
		{
			label_camp.text = "DRAGONIDE";
			label_content_camp.text = "He has clawed wings and feet, a long neck, slender body and a long, sharp, horn on the end of the snout. He has small spikes along his back. His constant consumption of strange magical particles which were strongly connected to the element of ice changed this type of dragons into a new breed over time. Even though they are still young compared with other dragons, they carry a strong dragon heritage and the consumed particles fueled their strength even more. Their arrogance does not allow them to be something less than other dragons and so their temper is even worse than that of their dragon cousins. The feeling to have to prove themselves all the time makes them reckless and aggressive and with that even more dangerous. Dragonide usually get along well with other dragonides for a while. However, mixed communities often suffer from prejudices and lethal";
		}
		else if(create_boss_name == "WEREWOLF")
		{
			label_camp.text = "WEREWOLF";
			label_content_camp.text = "Werewolves, also known as Lycanthropes, are a race of partially-human supernatural creatures, able to morph into a human and wolf. There is no cure for Lycanthropy. Werewolves are people who have been cursed, born, or asked to turn into any sort of Human-Wolf Hybrid. Werewolves are humanoid carnivores, the ultimate combination of wolves and humans. They feed on prey found nearby, which, due to the increase of urban areas, are mostly humans. The transformation only occurs after a werewolf bites a victim, the way werewolves continue the spread of Lycanthropy. However, they are capable of having children who born werewolves. In their werewolf form, their bodies change rapidly, changing into a fitting definition of predators. Their nails increase to sharp, long claws, fangs increase in size and eyes resemble those of a wolf rather than of a human. There are two";
		}
		else if(create_boss_name == "Snow_queen")
		{
			label_camp.text = "SNOW QUEEN";
			label_content_camp.text = "Snow queen is fallen shamans who rose from the ranks of the raiders and learned their arts from their head shaman. They rely on some strange kind of substance or drug to maintain their powers over ice and cold. Several of them serve the raider tribes with their magic, others are on missions for their sinister leader and can be encountered almost everywhere in the North. Again others became renegades and work only for their own agenda. Those renegade witches are even more hostile and dangerous. Snow queen make use of icy & snow variants of known spells and are schooled in the basics of shamanism and nature magic. This strange blend of sorcery and animism hints that they have been influenced by both magical schools in some way. It is speculated that a sorcerer might have tried to 'convert' shamans to the conventional ways of teachings and shared some wisdom with them.";
		}
		else if(create_boss_name == "Hellhound_Boss")
		{
			label_camp.text = "HELLHOUND BOSS";
			label_content_camp.text = "Hellhound Boss has larger tusks than Hellhound, and a layer of white fur, as opposed to Hellhound's black fur. Hellhound boss is more agile when running and proficient at finding and locking onto their victims. They have excellent tracking skills, and can be very aggressive towards their accompanying pack of Hellhound when hungry. Hellhound Boss appears older, with extremely long, large tusks and a Mohawk on its forehead. It is capable of great strength and unexpected behavior, including body slams and lifting large chunks of the ground to toss at Hunters.";
		}
	}
	/// <summary>
	/// Returns the Transform at character_focus in the current gate's array and records that
	/// array's last index in character_focus_max. An index at or past the array length, e.g. a
	/// saved 5 for an array of 4, falls back to 0; that reset lives only in the field until a
	/// previous or next press saves it.
	/// </summary>
	Transform Get_Respawn()
	{
		Transform spawn = null;
		if(hellgate_level_select == 0)
		{
			if(character_focus >= respawn_hellgate_1.Length)
				character_focus = 0;
			spawn = respawn_hellgate_1[character_focus];
			character_focus_max = respawn_hellgate_1.Length - 1;
		}
		else if(hellgate_level_select == 1)
		{
			if(character_focus >= respawn_hellgate_2.Length)
				character_focus = 0;
			spawn = respawn_hellgate_2[character_focus];
			character_focus_max = respawn_hellgate_2.Length - 1;
		}
		else if(hellgate_level_select == 2)
		{
			if(character_focus >= respawn_hellgate_3.Length)
				character_focus = 0;
			spawn = respawn_hellgate_3[character_focus];
			character_focus_max = respawn_hellgate_3.Length - 1;
		}
		else if(hellgate_level_select == 3)
		{
			if(character_focus >= respawn_hellgate_4.Length)
				character_focus = 0;
			spawn = respawn_hellgate_4[character_focus];
			character_focus_max = respawn_hellgate_4.Length - 1;
		}

		return spawn;
	}
	/// <summary>
	/// Gate buttons only store the gate number; Create_Character reads it back along with that
	/// gate's own saved index, so switching gates restores each gate's last selection.
	/// </summary>
	public void Button_Hellgate_1()
	{
		PlayerPrefs.SetInt("HELLGATE_LEVEL_SELECT",0);
		Create_Character();
	}
	public void Button_Hellgate_2()
	{
		PlayerPrefs.SetInt("HELLGATE_LEVEL_SELECT",1);
		Create_Character();
	}
	public void Button_Hellgate_3()
	{
		PlayerPrefs.SetInt("HELLGATE_LEVEL_SELECT",2);
		Create_Character();
	}
	public void Button_Hellgate_4()
	{
		PlayerPrefs.SetInt("HELLGATE_LEVEL_SELECT",3);
		Create_Character();
	}
	/// <summary>
	/// Steps back with wrap-around: from 0 with character_focus_max 4 it goes to 4. The index is
	/// saved for the current gate before rebuilding, because Create_Character reads it from prefs
	/// rather than from the field.
	/// </summary>
	public void Create_Character_Prev()
	{
		character_focus -= 1;
		if(character_focus < 0)
			character_focus = character_focus_max;

		PlayerPrefs.SetInt("HELLGATE_LEVEL_SELECT_CUR_" + hellgate_level_select,character_focus);
		Create_Character();
	}

	/// <summary>
	/// Steps forward with wrap-around: from 4 with character_focus_max 4 it goes to 0, then saves
	/// and rebuilds like Create_Character_Prev.
	/// </summary>
	public void Create_Character_Next()
	{
		character_focus += 1;
		if(character_focus > character_focus_max)
			character_focus = 0;

		PlayerPrefs.SetInt("HELLGATE_LEVEL_SELECT_CUR_" + hellgate_level_select,character_focus);
		Create_Character();
	}
	/// <summary>
	/// Asks the preview model to play its attack animation. DontRequireReceiver lets a model
	/// without Play_Attack_Animation ignore the message, and nothing is sent while there is no
	/// preview.
	/// </summary>
	public void Button_Play()
	{
		if(create_boss)
			create_boss.SendMessage("Play_Attack_Animation",SendMessageOptions.DontRequireReceiver);
	}		
	/// <summary>
	/// Returns to the home scene of the player's camp, using the same one-based START_CHARACTER
	/// shift as Create_Character. DATA_CAMP values 0 to 3 each pick one scene name; any other value
	/// sends nothing, so the screen stays.
	/// </summary>
	public void Button_back()
	{
		int start_character = PlayerPrefs.GetInt("START_CHARACTER") - 1;

		int start_camp = PlayerPrefs.GetInt("DATA_CAMP_" + start_character);

		// Move_Scene has to be handled by a component on this same GameObject; with
		// DontRequireReceiver, a missing handler fails silently instead of logging an error.
		if(start_camp == 0)
			this.gameObject.SendMessage("Move_Scene","4Force Online Barbarian's Wood",SendMessageOptions.DontRequireReceiver);

		else if(start_camp == 1)
			this.gameObject.SendMessage("Move_Scene","4Force Online Dwarf's Town",SendMessageOptions.DontRequireReceiver);

		else if(start_camp == 2)
			this.gameObject.SendMessage("Move_Scene","4Force Online knights's field",SendMessageOptions.DontRequireReceiver);

		else if(start_camp == 3)
			this.gameObject.SendMessage("Move_Scene","4Force Online Troll's Stone",SendMessageOptions.DontRequireReceiver);

	}
	/// <summary>
	/// Groups bosses by arena and sends the matching map scene name to Move_Scene. Matching is
	/// exact and case-sensitive on create_boss_name, and a name in no group sends nothing. There is
	/// no grade check here, so locking depends on Create_Character hiding button_hunting.
	/// </summary>
	public void Button_Hunting()
	{
		if(create_boss_name == "MUMMY" || create_boss_name == "ogre" || create_boss_name == "TROLL" || create_boss_name == "skeleton" || create_boss_name == "CYCLOP" || create_boss_name == "GOLEM" || create_boss_name == "CHIMERA")
		{
			this.gameObject.SendMessage("Move_Scene","4Force Online Map Boss 0 Wildland",SendMessageOptions.DontRequireReceiver);
		}
		else if(create_boss_name == "Hellhound" || create_boss_name == "VAMPIRE" || create_boss_name == "wyvern" || create_boss_name == "gargoyle" || create_boss_name == "Cave_Monster" || create_boss_name == "CYCLOP_big")
		{
			this.gameObject.SendMessage("Move_Scene","4Force Online Map Boss 1 Wildland Lava",SendMessageOptions.DontRequireReceiver);
		}
		else if(create_boss_name == "CERBERUS" || create_boss_name == "Demon" || create_boss_name == "bullhound" || create_boss_name == "Hellhound_Boss" )
		{
			this.gameObject.SendMessage("Move_Scene","4Force Online Map Boss 4 Lava",SendMessageOptions.DontRequireReceiver);
		}
		else if(create_boss_name == "EVIL_WATCHER" || create_boss_name == "fishman")
		{
			this.gameObject.SendMessage("Move_Scene","4Force Online Map Boss 2 Water",SendMessageOptions.DontRequireReceiver);
		}
		else if(create_boss_name == "TREE_ENT" || create_boss_name == "DRAGONIDE" || create_boss_name == "WEREWOLF")
		{
			this.gameObject.SendMessage("Move_Scene","4Force Online Map Boss 3 Jungle",SendMessageOptions.DontRequireReceiver);
		}
		else if(create_boss_name == "Snow_queen")
		{
			this.gameObject.SendMessage("Move_Scene","4Force Online Map Boss 5 Snow",SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Sends a fixed scene name, whatever boss is selected and whether or not the hunt is locked.
	/// </summary>
	public void Button_Boss_Heart()
	{
		this.gameObject.SendMessage("Move_Scene","4Force Online Boss Heart",SendMessageOptions.DontRequireReceiver);
	}
	/// <summary>
	/// Stores 1 when the toggle is on and 0 when it is off. Start resets the flag to 0, so the
	/// setting only holds from this visit on; the second log reads the stored value back.
	/// </summary>
	public void Toggle_Game_mode_single()
	{
		Debug.Log("Toggle_Game_mode_single ================= " + toggle_single.value);
		PlayerPrefs.SetInt("BOSS_SINGLE_FLAG", toggle_single.value == true ? 1 : 0);
		Debug.Log("Toggle_Game_mode_single ================= " + PlayerPrefs.GetInt("BOSS_SINGLE_FLAG"));
	}
	/// <summary>
	/// Normal and hard write BOSS_MODE as 0 and 1. Normal matches the value Start writes, so
	/// pressing neither leaves normal mode.
	/// </summary>
	public void Toggle_Game_mode_normal()
	{
		Debug.Log("Toggle_Game_mode_normal =================");
		PlayerPrefs.SetInt("BOSS_MODE",0);
	}
	public void Toggle_Game_mode_hard()
	{
		Debug.Log("Toggle_Game_mode_hard =================");
		PlayerPrefs.SetInt("BOSS_MODE",1);
	}
}
