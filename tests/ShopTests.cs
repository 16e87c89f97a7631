// Group H: the point shop (the billing stand-in answers unpaid; only these tests complete a purchase).
using System.Reflection;
using UnityEngine;
using Xunit;

public class ShopTests
{
	/// <summary>The billing stand-in's static state outlives Engine.Reset: back to not initialised, no listeners.</summary>
	public static void ResetBilling()
	{
		var t = typeof(Unibiller);
		t.GetProperty("Initialised").SetValue(null, false);
		foreach (var e in new[] { "onBillerReady", "onTransactionsRestored", "onPurchaseCancelled", "onPurchaseFailed", "onPurchaseCompleteEvent" })
			t.GetField(e, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
	}

	/// <summary>Taps pack N (the stand-in answers "failed"), then completes its purchase as a paying store would: the test raises the stand-in's own purchase-complete event.</summary>
	public static void Buy_Paid(int item)
	{
		Play.Do("click OnClick#" + item);
		var complete = (System.Action<PurchaseEvent>)typeof(Unibiller).GetField("onPurchaseCompleteEvent", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
		complete(new PurchaseEvent(Unibiller.AllPurchasableItems[item]));
	}

	static string Price(int i) { return GameObject.Find("Grid").transform.GetChild(i).GetComponentInChildren<UILabel>().text; }

	[Fact]
	public void Shop_lists_prices_and_points_and_an_unpaid_purchase_adds_nothing()
	{
		ResetBilling();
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
		ResetBilling();
		Play.Start("4Force Online Shop Point", ("START_CHARACTER", 2), ("PLAYER_POINT_1", 100f));
		Buy_Paid(2);
		Assert.Equal(90500f, EncryptedPlayerPrefs.GetFloat("PLAYER_POINT_1"));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("PAYMENT_FLAG"));
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("PET_FLAG_1"));
		// a second visit finds the biller ready: prices listed again, purchases still answered
		Play.Start("4Force Online Shop Point", ("START_CHARACTER", 2), ("PLAYER_POINT_1", 0f));
		Assert.Equal("$34.99", Price(5));
		Buy_Paid(6);
		Assert.Equal(1870000f, EncryptedPlayerPrefs.GetFloat("PLAYER_POINT_1"));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("PET_FLAG_1"));
		Assert.Equal("1870000", Play.Find<Shop_Point>().label_point.text);
	}
}
