// Group H: the point shop (billing stand-in answers unpaid unless a test sets it to paid).
using System.Reflection;
using UnityEngine;
using Xunit;

public class ShopTests
{
	/// <summary>The billing stand-in's static state outlives Engine.Reset: back to unpaid and not initialised.</summary>
	public static void ResetBilling(bool paid)
	{
		var t = typeof(Unibiller);
		t.GetProperty("Initialised").SetValue(null, false);
		foreach (var e in new[] { "onBillerReady", "onTransactionsRestored", "onPurchaseCancelled", "onPurchaseFailed", "onPurchaseCompleteEvent" })
			t.GetField(e, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		Unibiller.completePurchases = paid;
	}

	static string Price(int i) { return GameObject.Find("Grid").transform.GetChild(i).GetComponentInChildren<UILabel>().text; }

	[Fact]
	public void Shop_lists_prices_and_points_and_an_unpaid_purchase_adds_nothing()
	{
		ResetBilling(false);
		Play.Start("WolfOnline_Shop_Point", ("START_CHARACTER", 1), ("PLAYER_POINT_0", 500f));
		Assert.Equal("$0.99", Price(0));
		Assert.Equal("$69.99", Price(6));
		Assert.Equal("500", Play.Find<Shop_Point>().label_point.text);
		Play.Do("click OnClick#6");
		Assert.Equal(6, EncryptedPlayerPrefs.GetInt("BUY_ITEM_NUMBER"));
		Assert.Equal(500f, EncryptedPlayerPrefs.GetFloat("PLAYER_POINT_0"));
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("PAYMENT_FLAG"));
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("PET_FLAG_0"));
		Play.Do("click Button_Back");
		Assert.Equal("4Force Online Start Game", Play.Scene);
	}

	[Fact]
	public void Paid_purchases_add_their_pack_and_only_item_6_gives_the_pet()
	{
		ResetBilling(true);
		try
		{
			Play.Start("4Force Online Shop Point", ("START_CHARACTER", 2), ("PLAYER_POINT_1", 100f));
			Play.Do("click OnClick#2");
			Assert.Equal(90500f, EncryptedPlayerPrefs.GetFloat("PLAYER_POINT_1"));
			Assert.Equal(1, EncryptedPlayerPrefs.GetInt("PAYMENT_FLAG"));
			Assert.Equal(0, EncryptedPlayerPrefs.GetInt("PET_FLAG_1"));
			// a second visit finds the biller ready: prices listed again, purchases still answered
			Play.Start("4Force Online Shop Point", ("START_CHARACTER", 2), ("PLAYER_POINT_1", 0f));
			Assert.Equal("$34.99", Price(5));
			Play.Do("click OnClick#6");
			Assert.Equal(1870000f, EncryptedPlayerPrefs.GetFloat("PLAYER_POINT_1"));
			Assert.Equal(1, EncryptedPlayerPrefs.GetInt("PET_FLAG_1"));
			Assert.Equal("1870000", Play.Find<Shop_Point>().label_point.text);
		}
		finally { ResetBilling(false); }
	}
}
