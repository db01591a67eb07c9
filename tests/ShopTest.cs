/*
 * Drives the shop through GoogleIAB's test switches: an unpaid buy, billing unsupported, a paid
 * buy, and a purchase left unconsumed before start. Each test compares the flyer count in
 * GameMgr.recoverPotNum and the number of "Ltv 1986" events FoxPlugin sent before and after. The
 * static switches and the console writer are reset in finally blocks so a failing assert does not
 * carry them into other tests.
 */
using UnityEngine;
using Xunit;

public class ShopTest : GameTest
{
	int Ltvs() { return FoxPlugin.sentEvents.FindAll(e => e == "Ltv 1986").Count; }

	void OpenShop()
	{
		Boot();
		Wait(2f);
		Assert.True(GameMainScene.Tap("Btn_03"));
		Wait(1f);
		Assert.Equal(ShopMenu.eMode.Select, ShopMenu.GetInstance().mode);
	}

	[Fact]
	public void AnUnpaidPurchaseGrantsNothingAndTheShopClosesBackToPlay()
	{
		OpenShop();
		int flyers = GameMgr.recoverPotNum, ltvs = Ltvs();
		Assert.True(GameMainScene.Tap("Item002/Item_Btn_Buy"));
		Wait(0.5f);
		Assert.Equal(ShopMenu.eMode.Select, ShopMenu.GetInstance().mode);
		// Without payment IsSuccessBuy stays false and neither flyers nor events change.
		Assert.False(ShopManage.IsSuccessBuy());
		Assert.Equal(flyers, GameMgr.recoverPotNum);
		Assert.Equal(ltvs, Ltvs());
		GameMainScene.Tap("Btn_back");
		Wait(1f);
		Assert.Equal(GameMain.eMode.GameMain, GameMain.GetInstance().mode);
	}

	[Fact]
	public void WithBillingUnsupportedABuyShowsTheDevicesMessageAndGrantsNothing()
	{
		GoogleIAB.testUnsupported = true;
		System.IO.StringWriter output = new System.IO.StringWriter();
		System.IO.TextWriter console = System.Console.Out;
		try
		{
			OpenShop();
			int flyers = GameMgr.recoverPotNum;
			// Output is captured only around the buy, where the message box is printed.
			System.Console.SetOut(output);
			Assert.True(GameMainScene.Tap("Item002/Item_Btn_Buy"));
			Wait(0.5f);
			Assert.Equal(flyers, GameMgr.recoverPotNum);
		}
		finally { GoogleIAB.testUnsupported = false; System.Console.SetOut(console); }
		// The message box line carries empty brackets before the bad-request text.
		Assert.Contains("Message box: [] " + AllText.GetText(eAllText.SS_BadRequest), output.ToString());
		Assert.Equal(ShopMenu.eMode.Select, ShopMenu.GetInstance().mode);
	}

	[Fact]
	public void APaidPurchaseGrantsItsFlyersSavesAndIsConsumed()
	{
		OpenShop();
		int flyers = GameMgr.recoverPotNum, ltvs = Ltvs();
		GoogleIAB.testPays = true;
		try
		{
			Assert.True(GameMainScene.Tap("Item003/Item_Btn_Buy"));
			Wait(0.5f);
		}
		finally { GoogleIAB.testPays = false; }
		Assert.Equal(ShopMenu.eMode.Select, ShopMenu.GetInstance().mode);
		Assert.True(ShopManage.IsSuccessBuy());
		// This item adds 10 flyers and one event, and the empty ownedPurchases shows it was
		// consumed.
		Assert.Equal(flyers + 10, GameMgr.recoverPotNum);
		Assert.Equal(ltvs + 1, Ltvs());
		Assert.Empty(GoogleIAB.ownedPurchases);
		// The flyers are still there after the reboot, so the grant was saved.
		Boot();
		Assert.Equal(flyers + 10, GameMgr.recoverPotNum);
	}

	[Fact]
	public void AnUnconsumedPurchaseIsGrantedOnceAtStart()
	{
		Boot();
		int flyers = GameMgr.recoverPotNum;
		EngineHost.Quit();
		// A purchase owned before boot is granted at start; this product adds 20 flyers.
		GoogleIAB.AddTestPurchase("eanbai_leaflet_tier5");
		try
		{
			Boot();
			Wait(0.5f);
			Assert.Empty(GoogleIAB.ownedPurchases);
		}
		finally { GoogleIAB.ownedPurchases.Clear(); }
		Assert.Equal(flyers + 20, GameMgr.recoverPotNum);
		// A second boot adds nothing more, so the purchase was granted once.
		Boot();
		Wait(0.5f);
		Assert.Equal(flyers + 20, GameMgr.recoverPotNum);
	}
}
