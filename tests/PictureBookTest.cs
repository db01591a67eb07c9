/*
 * Checks the guest picture book: a guest who came during play opens a new entry, pages turn by
 * swipe and scroll button, and a door's detail view shows the remaining count, the info text and
 * the visit digits. A full book sends the book button to the completion view, but after a reboot
 * the same button opens the book itself.
 */
using UnityEngine;
using Xunit;

public class PictureBookTest : GameTest
{
	static GameMain.eMode Mode { get { return GameMain.GetInstance().mode; } }

	[Fact]
	public void GuestsWhoLeftOpenTheirDoorsWithTheirCounts()
	{
		Boot();
		Wait(3f);
		GameMainScene.Drag("Btn_Oyu", 100f, 51f);	// a little hot water keeps the bath warm
		Wait(40f);
		eCharaLabel label = (eCharaLabel)PictureBook.PictBookNoToCharaID(0);
		PictureBookData data = PictureBookSaveDataMgr.GetData(label);
		Assert.True(data.isOpen && data.isNew);
		// Ten more visits are added with the flag false, raising the visit total.
		for (int i = 0; i < 10; i++) PictureBookSaveDataMgr.AddTotalCharacter(label, false);

		GameMainScene.Tap("Btn_02");
		Wait(1f);
		Assert.Equal(GameMain.eMode.PictBook, Mode);
		GameMainScene.Drag("Center/02/DoorIn", -400f, 0f);	// a swipe to the left turns the page
		Wait(1f);
		// The first door slot on the turned page holds book number 6.
		Assert.Equal(PictureBook.PictBookNoToCharaID(6), (int)GameMainScene.Find("Center/01").GetComponent<PictureBookDoor>().data.Label);
		GameMainScene.Tap("Btn_ScrollLeft");
		Wait(1f);
		GameMainScene.Tap("Center/01/DoorIn");
		Wait(0.5f);
		CharaData chara = CharaDataTbl.GetData((int)label);
		// The flyer text is the happy visits still needed to reach the next multiple of Norm: with
		// Norm 5 and 12 happy, 5 - 12 % 5 = 3.
		Assert.Equal((chara.Norm - data.m_TotalHappy % chara.Norm).ToString(), GameMainScene.Find("Tirashi_Text").GetComponent<TextMesh>().text);
		Assert.Equal(AllText.GetText(chara.PictBookInfoTextLabel), GameMainScene.Find("Text_Info").GetComponent<TextMesh>().text);
		Assert.NotNull(GameMainScene.Find("Raihou_No4"));	// the tens of all visits, not only of the happy ones
		// Opening the door clears the entry's new flag.
		Assert.False(data.isNew);

		GameMainScene.Tap("Btn_Back");
		Wait(0.5f);
		GameMainScene.Tap("Btn_back");
		Wait(1f);
		Assert.Equal(GameMain.eMode.GameMain, Mode);
	}

	[Fact]
	public void AFullBookShowsTheCompletionViewOnce()
	{
		Boot();
		Wait(1f);
		for (int i = 0; i < 10; i++) PictureBookSaveDataMgr.AddTotalCharacter(PictureBookSaveDataMgr.GetSaveData()[i].Label, true);
		Wait(0.1f);
		Assert.NotNull(GameMainScene.Find("New_No04"));	// the balloon's tens digit: 10 new
		// One more visit for every entry fills the book, so the book button now opens the
		// completion view.
		foreach (PictureBookData d in PictureBookSaveDataMgr.GetSaveData()) PictureBookSaveDataMgr.AddTotalCharacter(d.Label, true);
		GameMainScene.Tap("Btn_02");
		Assert.Equal(GameMain.eMode.ViewComplete, Mode);
		Wait(1.5f);
		GameMainScene.Tap("CompleteBack");
		Wait(1f);
		Assert.Equal(GameMain.eMode.PictBook, Mode);

		Boot();
		Wait(1f);
		GameMainScene.Tap("Btn_02");
		// After the reboot the same tap opens the plain book, so the view is shown once.
		Assert.Equal(GameMain.eMode.PictBook, Mode);
		GameMgr.doneCompleteView = false;	// a fresh save does not reset it, as a new process would
	}
}
