/*
 * Checks what the scrolling news ticker shows: which line appears once the business-hours meter
 * runs out, and how the LANG variable at boot picks the text language, a shop item's name and the
 * button text sprites.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class NewsTest : GameTest
{
	static TextMesh News() { return GameUIMgr.GetInstance().scrollText.GetComponent<TextMesh>(); }

	/// <summary>
	/// Polls the ticker with one Wait(1f) per check, at most 120 times, and returns as soon as its
	/// text differs from the line read on entry.
	/// </summary>
	static void WaitForNextLine()
	{
		string line = News().text;
		for (int i = 0; i < 120 && News().text == line; i++) Wait(1f);
	}

	[Fact]
	public void ASpecialLineIsChosenOverTheTipsWhileItsConditionHolds()
	{
		Boot();
		while (CharaMgr.GetInstance().playRhythm > 1f) Wait(1f);	// the business-hours meter runs out
		WaitForNextLine();
		Assert.Equal(AllText.GetText(eAllText.SC_hint_pinpoint_00), News().text);
	}

	[Theory]
	[InlineData("en_US.UTF-8", false)]
	[InlineData("ja_JP.UTF-8", true)]
	public void TheSystemLanguagePicksTheTextsAndTheEnglishSprites(string lang, bool jp)
	{
		string old = Environment.GetEnvironmentVariable("LANG");
		// LANG is restored in finally even if Boot throws, so later boots see the process's own
		// value.
		Environment.SetEnvironmentVariable("LANG", lang);
		try { Boot(); }
		finally { Environment.SetEnvironmentVariable("LANG", old); }
		Assert.Equal(jp, AllText.isJP);
		// Japanese output is detected as any character at or above U+3000, where the CJK symbol
		// blocks begin; English lines have none.
		Assert.Equal(jp, News().text.Any(c => c >= 0x3000));
		Assert.Equal(AllText.GetText(eAllText.IABN_Leaflet10), ShopManage.shopItemList[1].ItemName);
		tk2dSprite text = GameMainScene.Find("Btn_01/Btn_Text").GetComponent<tk2dSprite>();
		Assert.Equal(!jp, text.Collection == GameCommonObject.GetEnUI(GameCommonObject.eEnUIType.Common).Collection);
	}
}
