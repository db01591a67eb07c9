/*
 * Runs the bath's special states through simulated frames: a combo-started map event, a fever
 * started by a full gauge and driven by water orders, and rust at a gauge of -100. Each test
 * checks the map, the sound, the temperature and the score.
 */
using System;
using UnityEngine;
using Xunit;

public class FeverEventTest : GameTest
{
	static void WaitUntil(Func<bool> done, float max)
	{
		// Advances one frame at a time until the condition holds or max seconds pass. It does not
		// fail on timeout, so the asserts after each call do that.
		for (float t = 0f; t < max && !done(); t += GameMainScene.FrameTime) Wait(GameMainScene.FrameTime);
	}

	static bool Playing(eGameSoundBank bank, int id) { return GameCommonObject.gameSoundMgr.isPlaySoundID((int)bank, id); }

	[Fact]
	public void AnEventStartsAboveCombo10EndsWithTwiceTheScoreEarnedAndReturnsToNormal()
	{
		Boot();
		GameMgr.SetTutorialDone(0);
		GameMgr.canStartEvent = true;
		GameMgr.combo = 10;
		Wait(3f);
		Assert.Equal(eGameEventType.Normal, GameMgr.eventType);

		// A combo of 10 started nothing; 11 starts an event within 0.1 seconds, so the combo must
		// go above 10.
		GameMgr.combo = 11;
		Wait(0.1f);
		eGameEventType type = GameMgr.eventType;
		Assert.True(type < eGameEventType.Max);
		Assert.Equal(type, MapMgr.GetInstance().eventType);
		Assert.True(Playing(eGameSoundBank.Jingle, (int)(type == eGameEventType.Desert ? eGameJingle.Desert : eGameJingle.Snow)));
		Assert.Equal(CharaMgr.PlayRhythmMax, CharaMgr.GetInstance().playRhythm);
		float temp = BathTempMgr.temp;
		Wait(2f);
		// A desert event must warm the bath within two seconds; any other event must not.
		Assert.Equal(type == eGameEventType.Desert, temp < BathTempMgr.temp);

		int start = GameMgr.score, before = start;
		GameMgr.score += 50;
		// before follows the score up to the frame the event ends, so it holds the score just
		// ahead of the end bonus. With start 100 and 50 earned, before is 150 and the final score
		// must be 250.
		WaitUntil(() => { if (GameMgr.eventType == eGameEventType.Normal) return true; before = GameMgr.score; return false; }, 90f);
		Assert.Equal(eGameEventType.Normal, GameMgr.eventType);
		Assert.Equal(eGameEventType.Normal, MapMgr.GetInstance().eventType);
		Assert.Equal(before + 2 * (before - start), GameMgr.score);

		// one event per cleared flag
		GameMgr.combo = 20;
		Wait(0.5f);
		Assert.Equal(eGameEventType.Normal, GameMgr.eventType);
	}

	[Fact]
	public void AFeverStartsOnAFullGaugeRunsFiveOrdersAndEndsWithAllHappy()
	{
		Boot();
		GameMgr.SetTutorialDone(0);
		GameMgr.fever = 100f;
		BathTempMgr.bolingWater = 1f;
		WaitUntil(() => GameMgr.feverMode == eGameFeverMode.Fever && !GameMgr.isWaitMapChange && 0f < GameMgr.feverTimer, 5f);
		Assert.Equal(eGameFeverMode.Fever, MapMgr.GetInstance().feverMode);
		Assert.True(Playing(eGameSoundBank.Jingle, (int)eGameJingle.Fevar));
		// During the fever, Btn_01 leaves the game in GameMain; after the fever, the same tap
		// opens the equipment menu.
		Assert.True(GameMainScene.Tap("Btn_01"));
		Assert.Equal(GameMain.eMode.GameMain, GameMain.GetInstance().mode);

		// each order asks for the water against its difference: turning it over meets it, the last is left to miss
		for (int i = 0; i < 5; i++)
		{
			if (i < 4) { float hot = BathTempMgr.bolingWater; BathTempMgr.bolingWater = BathTempMgr.coldWater; BathTempMgr.coldWater = hot; }
			float lv = GameMgr.feverLV;
			WaitUntil(() => lv != GameMgr.feverLV, 4f);
			Wait(0.1f);
		}
		Assert.Equal(3f, GameMgr.feverLV);
		int guests = CharaMgr.GetInstance().charaNumNow, score = GameMgr.score;
		Assert.True(10 < guests);

		WaitUntil(() => GameMgr.feverMode == eGameFeverMode.None, 15f);
		Assert.True(17.5f < GameMgr.feverTimer);
		Assert.Equal(0f, GameMgr.fever);
		Assert.Equal(0, CharaMgr.GetInstance().charaNumNow);
		// All guests leave when the fever ends, and each adds at least one point.
		Assert.True(score + guests <= GameMgr.score);
		Wait(2f);
		Assert.Equal(eGameFeverMode.None, MapMgr.GetInstance().feverMode);
		Assert.True(GameMainScene.Tap("Btn_01"));
		Assert.Equal(GameMain.eMode.EquipmentMenu, GameMain.GetInstance().mode);
	}

	[Fact]
	public void RustStartsAtMinus100AndLastsUntilTheGaugeIsBackAt0()
	{
		Boot();
		GameMgr.fever = -100f;
		Wait(2.5f);
		Assert.Equal(eGameFeverMode.Rust, GameMgr.feverMode);
		Assert.True(Playing(eGameSoundBank.BGM, (int)eGameBGM.Rust));
		Assert.NotNull(GameMainScene.Find("Goki(Clone)"));

		// Rust holds while the gauge is just below zero. Only a gauge back at 0 ends it, bringing
		// back the main music and removing the Goki clone.
		GameMgr.fever = -0.2f;
		Wait(1f);
		Assert.Equal(eGameFeverMode.Rust, GameMgr.feverMode);
		GameMgr.fever = 0f;
		Wait(2.5f);
		Assert.Equal(eGameFeverMode.None, MapMgr.GetInstance().feverMode);
		Assert.True(Playing(eGameSoundBank.BGM, (int)eGameBGM.Main));
		Assert.Null(GameMainScene.Find("Goki(Clone)"));
	}
}
