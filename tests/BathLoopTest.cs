using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BathLoopTest : GameTest
{
	static List<Chara> Guests()
	{
		return EngineHost.Objects().Select(go => go.GetComponent<Chara>()).Where(c => c != null && !c.isDestroy).ToList();
	}

	/// Holds the bath at a temperature for some seconds (the handles' part, see HandleTest).
	static void Hold(float temp, float seconds)
	{
		for (float t = 0f; t < seconds; t += 0.5f) { BathTempMgr.temp = temp; Wait(0.5f); }
	}

	[Fact]
	public void InRangeGuestsLeaveHappyWithScoreAndComboOutOfRangeAngryAndTheComboResets()
	{
		Boot();
		GameMgr.SetTutorialDone(0);
		Hold(40f, 25f);
		PictureBookData oyaji = PictureBookSaveDataMgr.GetData(eCharaLabel.TestOyaji);
		Assert.Equal(1, oyaji.m_TotalHappy);
		Assert.True(oyaji.isOpen);
		Assert.Equal(10, GameMgr.score);
		Assert.NotNull(GameMainScene.Find("Score/Score_02"));	// the flying score has reached the counter: two digits
		Assert.True(3 <= GameMgr.combo);
		Assert.True(0.8f <= GameMgr.fever);

		Hold(70f, 34f);
		Assert.Equal(0, GameMgr.combo);
		Assert.Equal(10, GameMgr.score);
		Assert.Equal(1, oyaji.m_TotalHappy);
		Assert.True(3 <= oyaji.m_TotalNum);
	}

	[Fact]
	public void AWaveTakesItsSizeFromTheTimeOpenAndItsGuestsFromTheNextPopRow()
	{
		Boot();
		SaveMgr.Save(false);
		SaveMgr.saveData.OpenElapseCount = 100f;
		SaveMgr.saveData.PopTblID[0] = 1;
		SaveMgr.Save(true);
		Boot();
		Wait(5f);
		List<Chara> guests = Guests();
		Assert.Equal(10, CharaMgr.GetInstance().genGuestNum);
		Assert.Equal(10, guests.Count);
		Assert.Equal(2, CharaMgr.GetInstance().charaPopTblID[0]);
		Assert.All(guests, c => Assert.Contains(c.label, new[] { eCharaLabel.TestOyaji, eCharaLabel.OldMan1, eCharaLabel.OldMan2 }));
		// ten guests in the sixteen middle cells: no cell is taken twice
		Assert.Equal(10, guests.Select(c => c.cellNo).Distinct().Count());
		Assert.All(guests, c => Assert.InRange(c.cellNo, 4, 19));
	}

	[Fact]
	public void TheFaucetRaisesTheRarestGuestsShareOfTheDraw()
	{
		Boot();
		EquipmentMgr.BuyEquip(eEquipmentType.Faucet, 4);
		EquipmentMgr.SetEquip(eEquipmentType.Faucet, 4);
		// row 104: weights 33, 22, 22, 22 and Sukunahikona's 1, which the faucet raises to 3
		int drawn = Enumerable.Range(0, 3000).Count(i => CharaPopDataTblBase.LotChara(104) == eCharaLabel.Sukunahikona);
		Assert.InRange(drawn, 60, 120);
	}

	[Fact]
	public void ASpecialGuestComesOnlyWhenItsComboConditionHoldsAndItsCooldownIsSaved()
	{
		Boot(2);
		GameMgr.SetTutorialDone(0);
		Hold(40f, 6f);
		Assert.Equal(new[] { eCharaLabel.TestOyaji }, Guests().Select(c => c.label));

		GameMgr.combo = 16;
		Hold(40f, 20f);
		// a wave of two: Kaiser is capped at one, the second draw falls back to TestOyaji
		Assert.Equal(new[] { eCharaLabel.Kaiser, eCharaLabel.TestOyaji }, Guests().Select(c => c.label));
		Assert.Equal(8, SplCharaPopDataTblBase.GetDistCount(508));
		EngineHost.Quit();
		Boot();
		Assert.Equal(8, SplCharaPopDataTblBase.GetDistCount(508));
	}

	[Fact]
	public void TheAttendantLeavesWithItsMasterAndTheRobotsBombHeatsTheBath()
	{
		Boot();
		GameMgr.SetTutorialDone(0);
		Hold(55f, 3f);
		CharaMgr.GetInstance().CreateCharacter(eCharaLabel.RichKid);
		CharaMgr.GetInstance().CreateCharacter(eCharaLabel.Sebastian);
		Chara sebastian = Guests().Last();
		// out of both ranges: the kid leaves angry after two checks and takes his butler along
		Hold(55f, 16f);
		Assert.DoesNotContain(Guests(), c => c.label == eCharaLabel.RichKid || c.label == eCharaLabel.Sebastian);
		Assert.True(sebastian.isAttendantForceAngry);
		Assert.Equal(0, PictureBookSaveDataMgr.GetData(eCharaLabel.Sebastian).m_TotalHappy);
		Assert.Equal(1, PictureBookSaveDataMgr.GetData(eCharaLabel.Sebastian).m_TotalNum);

		CharaMgr.GetInstance().CreateCharacter(eCharaLabel.Robot);
		Chara robot = Guests().Last();
		for (int i = 0; i < 40 && robot.mode != Chara.eMode.JumpOutBad; i++) Hold(20f, 0.5f);
		Assert.Equal(Chara.eMode.JumpOutBad, robot.mode);
		Wait(3.5f);
		Assert.True(robot.isDestroy);
		Assert.True(90f < BathTempMgr.temp);
	}
}
