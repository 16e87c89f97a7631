// Group G: character slots, new character, stats popup, banner and interstitial, review popup and store links.
using UnityEngine;
using Xunit;

public class CharactersTests
{
	/// <summary>
	/// Most tests here load this scene.
	/// </summary>
	const string Start = "4Force Online Start Game";

	/// <summary>
	/// Clears both static ad handles, so a banner or interstitial left by an earlier test cannot
	/// satisfy this test's asserts.
	/// </summary>
	static void NoAds() { Admob.bannerView = null; Admob_Interstitial.interstitial_end = null; }

	[Fact]
	public void Start_game_starts_a_saved_slot_in_its_camp_and_an_empty_one_in_camp_choice()
	{
		// Slot 1 holds a saved camp-1 character 5 whose USER_ID_1 matches its mirror _USER_ID_1.
		// The label must show bob at level 0, and PASS must stay 0.
		Play.Start(Start, ("DATA_SAVE_1", 1), ("DATA_CAMP_1", 1), ("DATA_CHARACTER_1", 5), ("USER_ID_1", "bob"), ("_USER_ID_1", "bob"));
		Assert.Equal("ID: bob     LV: 0", Play.Find<Scene_Start_Game>().label_character_info.text);
		Play.Do("click Start_Button");
		Assert.Equal("4Force Online Dwarf's Town", Play.Scene);
		// Slot 1 starts as START_CHARACTER 2, one above its slot index, and camp 1 opens Dwarf's
		// Town.
		Assert.Equal(2, PlayerPrefs.GetInt("START_CHARACTER"));
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("PASS"));

		Play.Start(Start, ("DATA_SAVE_1", 1), ("DATA_CHARACTER_1", 1));
		// Clicking the empty slot 3 and then Start must lead to camp choice, with 3 recorded as
		// the slot the new character will fill.
		Play.Do("click Create_Character_3", "click Start_Button");
		Assert.Equal("4Force Online Select Camp", Play.Scene);
		Assert.Equal(3, PlayerPrefs.GetInt("CREATE_PLAYER_SAVE_POSITION"));
	}

	[Fact]
	public void Delete_notice_blocks_the_slots_until_closed_and_its_yes_clears_the_slot()
	{
		Play.Start(Start, ("DATA_SAVE_2", 1), ("DATA_CAMP_2", 3), ("DATA_CHARACTER_2", 4), ("USER_ID_2", "bob"), ("STATUS_LEVEL_0_2", 4));
		// While the delete notice is open, Start is ignored and the scene stays. Delete_Character
		// then Obj_Destroy confirms, clearing slot 2's save flag, its id and its stat level.
		Play.Do("click Delete_Button", "click Start_Button");
		Assert.Equal(Start, Play.Scene);
		Play.Do("click Delete_Character", "click Obj_Destroy");
		Assert.Equal(0, PlayerPrefs.GetInt("DATA_SAVE_2"));
		Assert.Equal("", EncryptedPlayerPrefs.GetString("USER_ID_2"));
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("STATUS_LEVEL_0_2"));
		Play.Do("click Start_Button");
		Assert.Equal("4Force Online Select Camp", Play.Scene);
		Assert.Equal(0, PlayerPrefs.GetInt("CREATE_PLAYER_SAVE_POSITION"));
	}

	[Theory]
	[InlineData("_PLAYER_GRADE_0", 3)]
	[InlineData("_USER_ID_0", "eve")]
	public void Save_mirror_mismatch_marks_the_player(string key, object mirror)
	{
		// Each row overwrites one mirror key with a value that differs from its saved pair (grade
		// 3, or id eve), and the mismatch must set PASS to 1.
		Play.Start(Start, ("DATA_SAVE_0", 1), ("DATA_CHARACTER_0", 1), ("USER_ID_0", "bob"), ("_USER_ID_0", "bob"), (key, mirror));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("PASS"));
	}

	[Fact]
	public void Hack_check_marks_stats_worth_more_than_the_free_maximum_unless_a_payment_is_pending()
	{
		// Stat level 10 is worth more than HACK_FREE_MAX_POINT of 10000, so PASS must become 1,
		// though the game still starts in Barbarian's Wood. With PAYMENT_FLAG 1 the same save must
		// leave PASS at 0.
		Play.Start(Start, ("DATA_SAVE_0", 1), ("DATA_CHARACTER_0", 1), ("STATUS_LEVEL_0_0", 10), ("HACK_FREE_MAX_POINT", 10000f));
		Play.Do("click Start_Button");
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("PASS"));
		Assert.Equal("4Force Online Barbarian's Wood", Play.Scene);

		Play.Start(Start, ("DATA_SAVE_0", 1), ("DATA_CHARACTER_0", 1), ("STATUS_LEVEL_0_0", 10), ("HACK_FREE_MAX_POINT", 10000f), ("PAYMENT_FLAG", 1));
		Play.Do("click Start_Button");
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("PASS"));
	}

	[Fact]
	public void New_character_takes_a_camp_a_class_and_a_filtered_name()
	{
		Play.Start(Start, ("PLAYER_START_TIME", "12/1/2026 10:00:00")); // a first character's start
		// Slot 3 is empty, so Start must lead to camp choice, where the slot click is recorded as
		// PLAYER_CAMP 3.
		Play.Do("click Start_Button", "click Create_Character_3", "click Start_Button");
		Assert.Equal(3, PlayerPrefs.GetInt("PLAYER_CAMP"));
		Assert.Equal("4Force Online Select Character", Play.Scene);
		// Create_Character_Next moves to the second class, which is saved as DATA_CHARACTER_0 2.
		// Create_Button with no name yet opens the Input_ID prompt.
		Play.Do("click Create_Character_Next", "click Create_Button");
		Assert.NotNull(Play.Find<Input_ID>());
		// The submitted name must lose its banned middle word and be lowercased, leaving two
		// spaces between the kept words. It must be saved to slot 0 with START_CHARACTER 1, and
		// PLAYER_START_TIME must keep the value set beforehand.
		Play.Do("submit Big Mierda Troll", "click Obj_Destroy", "click Create_Button");
		Assert.Equal("big  troll", EncryptedPlayerPrefs.GetString("USER_ID_0"));
		Assert.Equal("big  troll", PlayerPrefs.GetString("_USER_ID_0"));
		Assert.Equal(1, PlayerPrefs.GetInt("DATA_SAVE_0"));
		Assert.Equal(3, PlayerPrefs.GetInt("DATA_CAMP_0"));
		Assert.Equal(2, PlayerPrefs.GetInt("DATA_CHARACTER_0"));
		Assert.Equal(1, PlayerPrefs.GetInt("START_CHARACTER"));
		Assert.Equal("12/1/2026 10:00:00", EncryptedPlayerPrefs.GetString("PLAYER_START_TIME"));
		Assert.Equal("4Force Online Troll's Stone", Play.Scene);
	}

	[Fact]
	public void A_name_that_is_only_banned_words_is_not_saved_and_a_clean_name_keeps_its_case()
	{
		Play.Start("4Force Online Select Character", ("CREATE_PLAYER_SAVE_POSITION", 1));
		// A name made only of a banned word is not saved: the scene stays and DATA_SAVE_1 stays 0.
		// The next name, Bob, must be saved exactly as typed.
		Play.Do("click Create_Button", "submit Fuck", "click Obj_Destroy", "click Create_Button");
		Assert.Equal("4Force Online Select Character", Play.Scene);
		Assert.Equal(0, PlayerPrefs.GetInt("DATA_SAVE_1"));
		Play.Do("submit Bob", "click Obj_Destroy", "click Create_Button");
		Assert.Equal("Bob", EncryptedPlayerPrefs.GetString("USER_ID_1"));
		Assert.Equal("4Force Online Barbarian's Wood", Play.Scene);
	}

	static Popup_Info OpenInfo(float points)
	{
		// Opens the stats popup for character 3 in camp 1, holding the given points.
		Play.Start("4Force Online Dwarf's Town", ("START_CHARACTER", 1), ("DATA_CAMP_0", 1), ("DATA_CHARACTER_0", 3), ("PLAYER_POINT_0", points));
		Play.Do("wait 0.5", "click Create_Info");
		return Play.Find<Popup_Info>();
	}

	[Fact]
	public void Stats_popup_spends_points_on_a_level_and_sends_short_players_to_the_point_popup()
	{
		var info = OpenInfo(3000f);
		// With 3000 points, one attack level must cost 1480 and leave 1520. The popup must then
		// show Lv.2 with 1960 as the next cost.
		Play.Do("click Button_Attack");
		Assert.Equal(1520f, EncryptedPlayerPrefs.GetFloat("PLAYER_POINT_0"));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("STATUS_LEVEL_0_0"));
		Assert.Equal("Lv.2", info.transform.Find("Sprite Attack/Label Attack Level").GetComponent<UILabel>().text);
		Assert.Equal("1960", info.transform.Find("Sprite Attack/Label Attack Level Point").GetComponent<UILabel>().text);
		// A speed level must raise runSpeed to 6.03 and leave 241 points (1520 - 1279). The next
		// attack level costs 1960, so it is refused and Popup_Point opens under HUDRoot_Popup.
		Play.Do("click Obj_Destroy", "click Button_Speed");
		Assert.Equal(6.03f, GameObject.FindWithTag("Player").GetComponent<ThirdPersonController>().runSpeed, 3);
		Play.Do("click Obj_Destroy", "click Button_Attack");
		Assert.Equal(241f, EncryptedPlayerPrefs.GetFloat("PLAYER_POINT_0"));
		var notice = GameObject.Find("Popup_Point(Clone)");
		Assert.Same(HUDRoot_Popup.go.transform, notice.transform.parent);
		Assert.StartsWith("You do not have enough points", notice.GetComponentInChildren<UILabel>().text);
	}

	[Fact]
	public void Stats_popup_is_locked_while_a_notice_is_open_and_close_shows_the_banner_again()
	{
		OpenInfo(3000f);
		Admob.bannerView = new GoogleMobileAds.Api.BannerView("test", GoogleMobileAds.Api.AdSize.Banner, GoogleMobileAds.Api.AdPosition.Bottom);
		Admob.bannerView.Hide();	// a banner that the master's spawn did not destroy, hidden while the popup is open
		// Only one speed level may be bought, and the first Close must leave the popup open. After
		// Obj_Destroy closes the notice, Close must remove the popup and show the hidden banner
		// again.
		Play.Do("click Button_Speed", "click Button_Speed", "click Button_Close");
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("STATUS_LEVEL_2_0"));
		Assert.NotNull(Play.Find<Popup_Info>());
		Play.Do("click Obj_Destroy", "click Button_Close");
		Assert.Null(Play.Find<Popup_Info>());
		Assert.True(Admob.bannerView.IsShown);
	}

	[Fact]
	public void Banner_is_made_in_menus_and_destroyed_where_the_code_says_and_the_interstitial_is_asked_for()
	{
		NoAds();
		Play.Start(Start);
		// Leaving the start scene must make a banner. The next Start click must destroy it and
		// show a new one.
		Play.Do("click Start_Button");
		var banner = Admob.bannerView;
		Assert.True(banner.IsShown);
		Play.Do("click Start_Button");
		Assert.True(banner.IsDestroyed);
		Assert.True(Admob.bannerView.IsShown);
		// With ADMOB_INTERTITIAL set, going back twice to the start must destroy the banner,
		// request the interstitial and reset the flag to 0.
		PlayerPrefs.SetInt("ADMOB_INTERTITIAL", 1);
		Play.Do("click Back_Button", "click Back_Button");
		Assert.Equal(Start, Play.Scene);
		Assert.True(Admob.bannerView.IsDestroyed);
		Assert.NotNull(Admob_Interstitial.interstitial_end);
		Assert.Equal(0, PlayerPrefs.GetInt("ADMOB_INTERTITIAL"));

		NoAds();
		OpenInfo(0f);	// the master's player sends DestroyBannerView to "Admob"
		Assert.True(Admob.bannerView.IsDestroyed);

		Play.Start("Life Of Black Tiger Scene Snow", ("MISSION", 1), ("PLAY_MISSION", 1));
		Assert.True(Admob.bannerView.IsShown);
		Play.Do("click ExitGame_Yes");	// Scene_Game sends DestroyBanner to "AdMob"
		Assert.True(Admob.bannerView.IsDestroyed);

		Play.Start("Default");	// Banner_Clear stays and clears the banner in the story's result scenes
		Admob.bannerView = new GoogleMobileAds.Api.BannerView("test", GoogleMobileAds.Api.AdSize.Banner, GoogleMobileAds.Api.AdPosition.Bottom);
		// Move_Scene is sent to the main camera to reach a result scene. After 0.1 s, the banner
		// made just before must be destroyed.
		Camera.main.SendMessage("Move_Scene", "Life Of Black Tiger Scene Game Result");
		Play.Do("wait 0.1");
		Assert.True(Admob.bannerView.IsDestroyed);
		NoAds();
	}

	[Fact]
	public void Review_popup_and_store_buttons_open_their_links()
	{
		// The language is set before loading, so the review popup builds its label in German.
		Play.Language = SystemLanguage.German;
		Play.Start(Start);
		Object.Instantiate(Resources.Load("Notice/Popup_Review"));
		// Yes and the store button must each open one store link, and Application.OpenedUrls keeps
		// them in click order.
		Play.Do("click Button_Yes", "click Button_Google_WolfOnline");
		var review = Play.Find<_Popup_Review>();
		Assert.StartsWith("Mit Ihrem Bericht", review.label_notice.text);
		Assert.Equal(new[] { "market://details?id=com.lanmeVan.ForceOnline", "market://details?id=com.lanmeVan.WolfOnline" }, Application.OpenedUrls);
		Play.Do("click Button_No");
		Assert.Null(Play.Find<_Popup_Review>());
	}

	[Fact]
	public void Deleting_a_character_keeps_the_boss_clears_while_another_is_saved()
	{
		// Slots 0 and 2 are both saved, along with two boss-clear flags.
		Play.Start(Start, ("DATA_SAVE_0", 1), ("DATA_CHARACTER_0", 1), ("DATA_SAVE_2", 1), ("DATA_CHARACTER_2", 1), ("BOSS_CLEAR_HELLGATE_0_0", 1), ("BOSS_CLEAR_HELLGATE_3_0", 1));
		// While slot 0 is still saved, deleting slot 2 must keep both clear flags. Deleting slot
		// 0, the last saved slot, must clear them.
		Play.Do("click Create_Character_2", "click Delete_Button", "click Delete_Character", "click Obj_Destroy");
		Assert.Equal(0, PlayerPrefs.GetInt("DATA_SAVE_2"));
		Assert.Equal(1, PlayerPrefs.GetInt("BOSS_CLEAR_HELLGATE_0_0"));
		Assert.Equal(1, PlayerPrefs.GetInt("BOSS_CLEAR_HELLGATE_3_0"));
		Play.Do("click Create_Character_0", "click Delete_Button", "click Delete_Character", "click Obj_Destroy");
		Assert.Equal(0, PlayerPrefs.GetInt("DATA_SAVE_0"));
		Assert.Equal(0, PlayerPrefs.GetInt("BOSS_CLEAR_HELLGATE_0_0"));
	}
}
