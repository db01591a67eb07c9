/*
 * Checks the save round trip and how loading copes with bad records. PlayAndQuit moves values off
 * their defaults and quits so the game saves. One test compares an XML dump of the save record
 * across a reboot; others decode the stored PlayerPrefs record with its key, edit the XML and
 * encode it back. The last one moves the last save time ahead of the clock and checks that the
 * error is flagged.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;
using Xunit;

public class SaveTest : GameTest
{
	/// The game's save record as text, without the time it was written.
	static string Saved()
	{
		SaveData data = SaveMgr.saveData;
		// The write time differs between saves and would make two dumps unequal.
		data.LastSaveTime = default(DateTime);
		StringWriter w = new StringWriter();
		new XmlSerializer(typeof(SaveData)).Serialize(w, data);
		return w.ToString();
	}

	/// Plays a while with values off their defaults, then quits (the game saves).
	void PlayAndQuit()
	{
		Boot(3);
		Wait(60f);
		GameMgr.score = 4321;
		GameMgr.SetTutorialDone(0);
		GameMgr.combo = 7;
		EquipmentMgr.BuyEquip(eEquipmentType.Bath, 2);
		EquipmentMgr.SetEquip(eEquipmentType.Bath, 2);
		EngineHost.Quit();
	}

	[Fact]
	public void AQuitMidPlayRestartsWithEveryValueSaved()
	{
		PlayAndQuit();
		Assert.NotEmpty(SaveMgr.saveData.CharaSave);
		string saved = Saved();

		Boot(4);
		SaveMgr.Save(false);
		// Saving right after the boot must give the same XML, so every field was loaded back.
		Assert.Equal(saved, Saved());
		// The last three events show the quit ended one session and the boot began another.
		Assert.Equal(new[] { "StartSession", "EndSession", "StartSession" }, FoxPlugin.sentEvents.GetRange(FoxPlugin.sentEvents.Count - 3, 3));
	}

	[Theory]
	[InlineData("<Version>7</Version>", SaveMgr.eLoadState.NotSaveFile)]
	[InlineData("<Version>14<", SaveMgr.eLoadState.SaveFileReadError)]
	public void AnOldOrBrokenSaveStartsAFreshGame(string version, SaveMgr.eLoadState state)
	{
		PlayAndQuit();
		// FData holds the numeric key and MData the encoded XML.
		uint key = uint.Parse(PlayerPrefs.GetString("FData"));
		string data = SaveMgr.Decode(PlayerPrefs.GetString("MData"), key);
		// Only the Version element changes: 7 makes an old save, a cut-off tag makes unreadable
		// XML.
		PlayerPrefs.SetString("MData", SaveMgr.Encode(data.Replace("<Version>14</Version>", version), key));
		Assert.Equal(state, SaveMgr.Load());
		PlayerPrefs.Save();

		Boot();
		// The rejected record leaves no save data, and score and bath level are back at 0.
		Assert.Null(SaveMgr.saveData);
		Assert.Equal(0, GameMgr.score);
		Assert.Equal(0, EquipmentMgr.bathLV);
	}

	[Fact]
	public void ASaveWithoutTheTutorialPagesStartsWithNoneDone()
	{
		PlayAndQuit();
		uint key = uint.Parse(PlayerPrefs.GetString("FData"));
		string data = SaveMgr.Decode(PlayerPrefs.GetString("MData"), key);
		// end points just past the closing tag, so Remove drops the whole element with its
		// contents.
		int start = data.IndexOf("<TutorialDone>"), end = data.IndexOf("</TutorialDone>") + "</TutorialDone>".Length;
		PlayerPrefs.SetString("MData", SaveMgr.Encode(data.Remove(start, end - start), key));
		PlayerPrefs.Save();

		Boot();
		Wait(1f);
		// The score still loads, so only the removed element falls back to none done.
		Assert.Equal(4321, GameMgr.score);
		Assert.False(GameMgr.isTutorialDone(0));
		Assert.NotNull(GameMainScene.Find("TutorialUI(Clone)"));
	}

	[Fact]
	public void AClockSetBackBeforeTheLastSaveIsCaught()
	{
		Boot(3);
		Wait(5f);
		DateTime ahead = DateTime.Now.AddHours(1);
		GameMgr.lastSaveTime = ahead;	// the clock now reads before the last save
		// A login a day ago would otherwise earn a flyer.
		GameMgr.lastLoginTime = DateTime.Now.AddDays(-1);
		int flyers = GameMgr.recoverPotNum;
		EngineHost.Quit();

		Boot(3);
		Wait(4.5f);
		Assert.True(GameMgr.isSaveTimeError);
		Assert.Equal(flyers, GameMgr.recoverPotNum);	// no login flyer
		Assert.True(GameUIMgr.GetInstance().scrollText.GetComponent<TextMesh>().color.a < 1f);	// the ticker pulses
		SaveMgr.Save(false);
		Assert.Equal(ahead, SaveMgr.saveData.LastSaveTime);	// the save keeps the last good time
	}
}
