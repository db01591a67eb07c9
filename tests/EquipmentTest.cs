/*
 * Drives the equipment menu through taps. Buying a level takes its price from the score, equips it
 * and survives a reboot. An owned level costs nothing, and a level the score cannot pay for brings
 * no Yes/No prompt.
 */
using UnityEngine;
using Xunit;

public class EquipmentTest : GameTest
{
	/// Chooses a level of the open tab; true if the menu asks Yes/No.
	static bool Choose(string level)
	{
		GameMainScene.Tap(level + "/Item_BG");
		Wait(0.2f);
		return CommonUIWindow.GetInstance().mode == CommonUIWindow.eMode.SelectYesNo;
	}

	void OpenMenu(int score)
	{
		Boot();
		Wait(2f);
		GameMgr.score = score;
		Assert.True(GameMainScene.Tap("Btn_01"));
		Wait(1f);
		Assert.Equal(EquipmentMenu.eMode.Select, EquipmentMenu.GetInstance().mode);
	}

	[Fact]
	public void BuyingALevelCostsItsPriceEquipsItAndIsSaved()
	{
		// Starting with exactly 6000 points, buying the Item_Lv002 bath leaves 0, so that level
		// costs 6000; the level index is one less than the item number, giving bathLV 1.
		OpenMenu(6000);
		Assert.True(Choose("Item_Lv002"));
		GameMainScene.Tap("Btn_Yes/Btn_BG");
		Wait(0.2f);
		Assert.Equal(0, GameMgr.score);
		Assert.Equal(1, EquipmentMgr.bathLV);
		GameMainScene.Tap("Btn_back");
		Wait(1f);
		Assert.Equal(GameMain.eMode.GameMain, GameMain.GetInstance().mode);
		Assert.Equal("NormalMapLV2(Clone)", MapMgr.GetInstance().transform.GetChild(0).name);

		Boot();
		Assert.Equal(1, EquipmentMgr.bathLV);
		Assert.True(EquipmentMgr.HaveEquip(eEquipmentType.Bath, 1));
	}

	[Fact]
	public void AnOwnedLevelIsEquippedFreeAndAnUnaffordableOneCannotBeChosen()
	{
		// 35300 pays for the Item_Lv003 faucet (faucetLV 2) and leaves 5099. That is too little
		// for Item_Lv002, while Item_Lv001 (level 0) is already owned and equips for nothing.
		OpenMenu(35300 + 5099);
		GameMainScene.Tap("Menu02/Menu_Normal");
		Wait(0.2f);
		Assert.True(Choose("Item_Lv003"));
		GameMainScene.Tap("Btn_Yes/Btn_BG");
		Wait(0.2f);
		Assert.Equal(2, EquipmentMgr.faucetLV);
		Assert.False(Choose("Item_Lv002"));

		Assert.True(Choose("Item_Lv001"));
		GameMainScene.Tap("Btn_No/Btn_BG");
		Wait(0.2f);
		Assert.Equal(2, EquipmentMgr.faucetLV);
		Assert.True(Choose("Item_Lv001"));
		GameMainScene.Tap("Btn_Yes/Btn_BG");
		Wait(0.2f);
		Assert.Equal(0, EquipmentMgr.faucetLV);
		Assert.Equal(5099, GameMgr.score);
		Assert.False(Choose("Item_Lv001"));
	}
}
