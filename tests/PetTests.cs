// Group H: the paid pet. Only the tests complete a purchase (ShopTests.Buy_Paid).
using System.Linq;
using UnityEngine;
using Xunit;

public class PetTests
{
	const string Dwarf = "4Force Online Dwarf's Town";
	static readonly (string, object)[] Slot = { ("START_CHARACTER", 1), ("DATA_CAMP_0", 1), ("DATA_CHARACTER_0", 3), ("USER_ID_0", "wolfy") };

	static void Field()
	{
		Camera.main.SendMessage("Move_Scene", Dwarf);
		Play.Do("wait 0.5");
	}

	[Fact]
	public void Unpaid_the_pet_button_stays_hidden_and_no_pet_comes()
	{
		ShopTests.ResetBilling();
		Play.Start("4Force Online Shop Point", Slot.Append(("PLAYER_PET", 1)).ToArray()); // a pet chosen by another slot
		// a typed save with a check value computed without the stand-in's secret does not pass the paid check
		string forged = System.Convert.ToHexString(System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes("PET_FLAG_0\nint\n1")));
		Play.Do("click OnClick#6", "prefs PET_FLAG_0 1", "prefs PET_FLAG_0__check " + forged);
		Field();
		Assert.NotNull(GameObject.Find("dwarf_3(Clone)"));
		Assert.Null(GameObject.FindWithTag("Button_Pet"));
		Play.Do("click Button_Pet", "wait 0.5");
		Assert.Null(GameObject.Find("Pet_Wolf(Clone)"));
	}

	[Fact]
	public void Paid_the_pet_comes_follows_attacks_and_grows()
	{
		ShopTests.ResetBilling();
		Play.Start("4Force Online Shop Point", Slot);
		ShopTests.Buy_Paid(6);
		Field();
		var player = GameObject.Find("dwarf_3(Clone)");
		Assert.NotNull(GameObject.FindWithTag("Button_Pet"));
		Play.Do("click Button_Pet", "wait 0.1");
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("PLAYER_PET"));
		var pet = Play.Find<Pet_Wolf>();
		Assert.Equal(1f, Vector3.Distance(pet.transform.position, player.transform.position), 2);
		Assert.Null(GameObject.FindWithTag("Button_Pet"));

		// the player runs off: the pet follows
		player.transform.position += new Vector3(25, 0, 0);
		Play.Do("wait 10");
		Assert.True(Vector3.Distance(pet.transform.position, player.transform.position) < 8, "pet at " + pet.transform.position);

		// the player attacks a deer: the pet bites it too
		Play.Find<Respawn_Animals>().enabled = false;
		foreach (var tag in new[] { "DefenseAnimal", "AttackAnimal" })
			foreach (var a in GameObject.FindGameObjectsWithTag(tag)) PhotonNetwork.Destroy(a);
		var deer = PhotonNetwork.InstantiateSceneObject("Animals/Deer", player.transform.position + Vector3.forward * 0.5f, Quaternion.identity, 0, null).GetComponent<Weak_Animals>();
		Engine.Frame();
		deer.isControll = false;
		Play.Do("click AttackON", "wait 1.5");
		int health = deer.health; // the player's own bite is over; the pet bites on
		Play.Do("wait 2.5");
		Assert.NotEqual(CharacterState.Attack, player.GetComponent<ThirdPersonController>()._characterState);
		Assert.True(deer.health <= health - 3, "deer health " + deer.health);

		// a kill's share of experience raises the pet's exp and grade
		player.GetComponent<RPC_Damage>().Net_Last_Damage_Hunter(300f, 10f, "Deer");
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("PET_GRADE_0"));
		Assert.Equal(6f, EncryptedPlayerPrefs.GetFloat("PET_EXP_0"));
		Assert.Equal(3.3f, pet.GetComponent<RPC_Damage>().damage, 3);
	}

	[Fact]
	public void A_remote_pet_mirrors_the_owners_stream_and_exp_climbs_several_grades()
	{
		Play.Start("4Force Online Shop Point", ("START_CHARACTER", 1));
		var copy = (GameObject)Object.Instantiate(Resources.Load("Pet_Wolf"));
		copy.GetComponent<PhotonView>().ownerId = 7;
		Play.Do("wait 0.1");
		var pet = copy.GetComponent<Pet_Wolf>();
		Assert.False(pet.isControll);
		copy.GetComponent<Pet_Wolf_Remote>().OnPhotonSerializeView(new PhotonStream(false, new object[] { new Vector3(3, 0, 4), Quaternion.identity, "run", 1f, PET_WOLF.Attack, 50, 1 }), null);
		Assert.Equal(PET_WOLF.Attack, pet.pet_state);
		Assert.Equal(new Vector3(1.9f, 1.9f, 1.9f), copy.transform.localScale);
		Assert.Equal(new Vector3(3, 0, 4), copy.transform.position);

		pet.Set_EXP(100f);
		Assert.Equal(2, EncryptedPlayerPrefs.GetInt("PET_GRADE_0"));
		Assert.Equal(12f, EncryptedPlayerPrefs.GetFloat("PET_EXP_0"));
	}
}
