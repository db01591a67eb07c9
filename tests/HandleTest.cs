/*
 * Drags the hot and cold handles in both handle modes. It checks the water flow and the
 * temperature, which rises to a cap of 100 or falls to a floor of 0.
 */
using UnityEngine;
using Xunit;

public class HandleTest : GameTest
{
	void BootInMode(int handleMode)
	{
		Boot();
		SettingData.HandleMode = handleMode;
		Wait(2f);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void TheHotHandleWarmsTheBathUpTo100AndClosedItDrifts(int handleMode)
	{
		BootInMode(handleMode);
		float before = BathTempMgr.temp;
		Assert.True(GameMainScene.Drag("Btn_Oyu", 0f, 200f));
		Assert.True(0.3f < BathTempMgr.bolingWater);
		Wait(2f);
		Assert.True(before + 5f < BathTempMgr.temp);
		Wait(20f);
		Assert.Equal(100f, BathTempMgr.temp);

		// Dragging back down by 300 shuts the hot flow fully, and the bath then cools below 99 on
		// its own.
		GameMainScene.Drag("Btn_Oyu", 0f, -300f);
		Assert.Equal(0f, BathTempMgr.bolingWater);
		Wait(2f);
		Assert.True(BathTempMgr.temp < 99f);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void TheColdHandleCoolsTheBathDownTo0(int handleMode)
	{
		BootInMode(handleMode);
		float before = BathTempMgr.temp;
		Assert.True(GameMainScene.Drag("Btn_Mizu", 0f, 200f));
		Assert.True(0.3f < BathTempMgr.coldWater);
		Assert.Equal(0f, BathTempMgr.bolingWater);
		Wait(2f);
		Assert.True(BathTempMgr.temp < before - 10f);
		Wait(20f);
		Assert.Equal(0f, BathTempMgr.temp);
	}
}
