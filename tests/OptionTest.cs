/*
 * Drives the options and help screens through taps and drags on the main scene. The tests cover
 * settings surviving a restart, a help page's flick state after a drag, a button built with a null
 * hit object, and the tutorial ending at the first game over. A second Boot stands for a new
 * process start, so values that a fresh save leaves alone are cleared by hand at the end.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OptionTest : GameTest
{
	static GameMain.eMode Mode { get { return GameMain.GetInstance().mode; } }

	[Fact]
	public void SettingsAreSavedAndLoadedAtTheNextStart()
	{
		Boot();
		Wait(1f);
		GameMainScene.Tap("Btn_04");
		GameMainScene.Tap("Btn_Settei");
		GameMainScene.Drag("BGM_Slider", -100f, 0f);
		GameMainScene.Tap("Box02");
		GameMainScene.Tap("Btn_back");
		Wait(1f);
		Assert.Equal(GameMain.eMode.GameMain, Mode);
		float bgm = SettingData.BGMVolume;
		// The drag only has to land within this range; the exact value is kept to compare after
		// the reboot.
		Assert.InRange(bgm, 0.4f, 0.6f);
		Assert.Equal(1, SettingData.HandleMode);

		SettingData.BGMVolume = 0.75f;	// a new process starts with the defaults
		SettingData.HandleMode = 0;
		Boot();
		// Both values were overwritten before the reboot, so matching bgm shows they came from the
		// save, and the BGM bank's local volume shows the setting was also applied.
		Assert.Equal(bgm, SettingData.BGMVolume);
		Assert.Equal(bgm, GameCommonObject.gameSoundMgr.GetComponentsInChildren<SoundBank>()[(int)eGameSoundBank.BGM].localVolume);
		Wait(1f);
		GameMainScene.Drag("Btn_Oyu", 0f, 108f);	// up-down handle: 30% of the screen height opens it fully
		// The saved handle mode makes the vertical drag count, and the handle reads half open,
		// compared to two decimal places.
		Assert.Equal(0.5f, BathTempMgr.bolingWater, 2);
		// The save is deleted so later tests start without these settings.
		SettingData.DeleteSave();
	}

	[Fact]
	public void AHelpPageDraggedPastARowStillCountsAsAFlickJustAfterTheRelease()
	{
		Boot();
		Wait(1f);
		GameMainScene.Tap("Btn_04");
		Wait(1f);
		CommonFlick flick = GameMainScene.Find("Tutorial01_05Null").GetComponentInChildren<CommonFlick>();
		GameMainScene.Drag("TutorialNull", 0f, 100f);
		// The flick still counts right after the release and stops once 0.2 seconds have passed.
		Assert.True(flick.IsFlicking());
		Wait(0.2f);
		Assert.False(flick.IsFlicking());
	}

	[Fact]
	public void AButtonWithAMissingHitObjectIsPressedThroughTheOthers()
	{
		Boot();
		Wait(1f);
		GameObject jdg = new GameObject("Jdg");
		CommonUIButton button = new CommonUIButton();
		// The hit-object array has a null first entry; Create still succeeds, and the press is
		// found through jdg.
		Assert.True(button.Create(CameraMgr.GetInstance().GUICamera, null, null, new GameObject[] { null, jdg }, CommonUIButton.eType.Simple));
		Vector3 p = GameMainScene.ScreenPoint(jdg);
		EngineHost.SetPointer(true, p);	// the finger as the next frame reads it
		// With the pointer down no press is reported; after one frame the pointer is lifted over
		// the same point and HitCheck reports it.
		Assert.False(button.HitCheck(true, true));
		EngineHost.Frame(GameMainScene.FrameTime);
		EngineHost.SetPointer(false, p);
		Assert.True(button.HitCheck(true, true));
		button.Disable();
		button.Enable();
	}

	[Fact]
	public void TheFirstGameOverEndsTheTutorialOnce()
	{
		Boot();
		Wait(1f);
		float low = CharaDataTbl.GetData(0).TempLowLimit;
		// Before the tutorial is done a combo cannot be set and stays 0; after the game over the
		// same set keeps 5.
		GameMgr.combo = 5;
		Assert.Equal(0, GameMgr.combo);
		Assert.NotNull(GameMainScene.Find("TutorialUI(Clone)"));
		GameMainScene.Tap("Btn_04");
		Assert.Null(GameMainScene.Find("TutorialUI(Clone)"));	// shown in the bath only
		GameMainScene.Tap("Btn_back");
		Wait(1f);
		Assert.NotNull(GameMainScene.Find("TutorialUI(Clone)"));
		// Events counted before the game over, so the reboot can be checked to send exactly one
		// more.
		int sent = FoxPlugin.sentEvents.Count(e => e == "Ltv 1987");

		Wait(200f);	// the meter runs out
		Assert.Equal(GameMain.eMode.Shutter, Mode);
		Assert.Null(GameMainScene.Find("TutorialUI(Clone)"));
		// The game over raises the first character's lower temperature limit by 2.5, compared to
		// three decimals.
		Assert.Equal(low + 2.5f, CharaDataTbl.GetData(0).TempLowLimit, 3);
		GameMgr.combo = 5;
		Assert.Equal(5, GameMgr.combo);
		EngineHost.Quit();
		Boot();
		Wait(1f);
		Assert.True(GameMgr.isTutorialDone(0));
		Assert.Null(GameMainScene.Find("TutorialUI(Clone)"));
		Assert.Equal(sent + 1, FoxPlugin.sentEvents.Count(e => e == "Ltv 1987"));
		GameMgr.isGameOver = false;	// a fresh save does not reset it, as a new process would
	}
}
