/*
 * Boots the game, lets thirty simulated seconds pass and quits, then boots again and checks that
 * the score and the meter come back from the saved game.
 */
using UnityEngine;
using Xunit;

public class BootTest : GameTest
{
	[Fact]
	public void FirstStartRunsTheBathAndTheNextStartResumesIt()
	{
		Boot();
		Wait(30f);
		Assert.Equal(GameMain.eMode.GameMain, GameMain.GetInstance().mode);
		Assert.True(CharaMgr.GetInstance().charaNumNow > 0);
		EngineHost.Quit();
		int score = GameMgr.score;
		float meter = CharaMgr.GetInstance().playRhythm;

		Boot();
		Assert.Equal(score, GameMgr.score);
		Assert.Equal(meter, CharaMgr.GetInstance().playRhythm, 1);
	}
}
