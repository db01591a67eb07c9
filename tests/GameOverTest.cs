using System;
using UnityEngine;
using Xunit;

public class GameOverTest : GameTest
{
	/// Starts the saved game with an empty meter (written as the title screen saves), which ends it at once.
	void BootAtGameOver()
	{
		Boot();
		GameMgr.firstTutorialTimer = 0f;	// the first start's pause, over before any real game over
		GameMgr.lastLoginTime = DateTime.Now;	// today's login flyer already given
		SaveMgr.Save(false);
		SaveMgr.saveData.PlayRhythm = 0f;
		SaveMgr.Save(true);
		Boot();
		Wait(3f);
		Assert.Equal(GameMain.eMode.Shutter, GameMain.GetInstance().mode);
		Assert.Equal(GameOver.eMode.Select, GameOver.GetInstance().mode);
	}

	/// Saves the game over as if the player had been away for the given minutes, and starts it again.
	void ComeBackAfter(double minutes)
	{
		EngineHost.Quit();
		SaveMgr.saveData.LastRhythChange = DateTime.UtcNow.AddMinutes(-minutes);
		SaveMgr.Save(true);
		Boot();
		Wait(2f);
	}

	[Fact]
	public void AFlyerContinuesTheGameAndWithNoneTheShopOpens()
	{
		BootAtGameOver();
		int flyers = GameMgr.recoverPotNum;
		GameMgr.recoverPotNum = 0;
		GameMainScene.Tap("Btn_TirashiBG");
		GameMainScene.Tap("Btn_Yes/Btn_BG");
		Wait(1f);
		Assert.Equal(GameMain.eMode.ShopMenu, GameMain.GetInstance().mode);
		GameMainScene.Tap("Btn_back");
		Wait(1f);
		Assert.Equal(GameMain.eMode.Shutter, GameMain.GetInstance().mode);

		GameMgr.recoverPotNum = flyers;
		GameMainScene.Tap("Btn_TirashiBG");
		Wait(2f);
		Assert.Equal(GameMain.eMode.GameMain, GameMain.GetInstance().mode);
		Assert.True(115f < CharaMgr.GetInstance().playRhythm);
		Boot();
		Assert.False(GameMgr.isGameOver);
		Assert.Equal(flyers - 1, GameMgr.recoverPotNum);
	}

	[Fact]
	public void AMeterRefilledWhileAwayRestartsTheGame()
	{
		BootAtGameOver();
		ComeBackAfter(10);
		Assert.Equal(GameMain.eMode.Shutter, GameMain.GetInstance().mode);
		Assert.InRange(CharaMgr.GetInstance().playRhythm, 9f, 10f);
		GameMainScene.Tap("Btn_Saikai");
		Wait(2f);
		Assert.Equal(GameMain.eMode.GameMain, GameMain.GetInstance().mode);
		Assert.InRange(CharaMgr.GetInstance().playRhythm, 7f, 10f);

		// Away long enough to refill it all: play resumes at the start, without the window; fever is
		// lost only for each 30 days away.
		BootAtGameOver();
		GameMgr.fever = 60f;
		ComeBackAfter(60 * 24);
		Assert.Equal(GameMain.eMode.GameMain, GameMain.GetInstance().mode);
		Assert.False(GameMgr.isGameOver);
		Assert.InRange(GameMgr.fever, 55f, 65f);
	}

	[Fact]
	public void FlyersAreAwardedOnANewDayAtAVisitNormAndAfterAReview()
	{
		Boot();
		Wait(6f);
		int flyers = GameMgr.recoverPotNum;
		GameMgr.lastLoginTime = DateTime.Now.AddDays(-1);
		SaveMgr.Save(false);
		Boot();
		Wait(6f);
		Assert.Equal(flyers + 1, GameMgr.recoverPotNum);

		PictureBookSaveDataMgr.GetData((eCharaLabel)0).m_TotalHappy = CharaDataTbl.GetData(0).Norm;
		Wait(6f);
		Assert.Equal(flyers + 2, GameMgr.recoverPotNum);

		GameMgr.reviewStep = 1;
		Wait(6f);
		Assert.Equal(flyers + 5, GameMgr.recoverPotNum);
		Boot();
		Assert.Equal(flyers + 5, GameMgr.recoverPotNum);
		Assert.Equal(2, GameMgr.reviewStep);
	}
}
