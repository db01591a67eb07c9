/*
 * Keeps the bath temperature and the hot and cold water amounts as static state. Init loads them
 * from the save or sets defaults. UpdateExec then moves the temperature in half-second steps,
 * clamped to 0–100.
 */
using UnityEngine;

public class BathTempMgr
{
	private static float	s_Temp;			// 現在の温度[℃]

	private static float	s_BoilingWater;	// 湯量[L]
	private static float	s_ColdWater;	// 水量[L]
	private static float	s_TempSpeed;	// 温度変化速度

	private static float	s_Timer;		// 温度変化タイマー

	public static float temp
	{
		get { return s_Temp; }
		set { s_Temp = value; }
	}

	public static float bolingWater
	{
		get { return s_BoilingWater; }
		set { s_BoilingWater = value; }
	}
	public static float boilingWaterEffect { get { return CalcWaterEffect(s_BoilingWater); } }

	public static float coldWater
	{
		get { return s_ColdWater; }
		set { s_ColdWater = value; }
	}
	public static float coldWaterEffect { get { return CalcWaterEffect(s_ColdWater); } }

	public static float tempSpeed
	{
		get { return s_TempSpeed + GameMgr.eventTempSpeed;}
	}

	
	// 初期化を実行する
	public static void Init()
	{
		if(SaveMgr.saveData != null) {
			s_ColdWater = SaveMgr.saveData.ColdWater;
			s_BoilingWater = SaveMgr.saveData.BoilingWater;
			s_Temp = SaveMgr.saveData.BathTemp;
		}
		else {
			s_Temp = 40.0f;

			s_BoilingWater = 0.0f;
			s_ColdWater = 0.0f;
		}

		s_Timer = 0.0f;
		// -1 is the drift for the first step; each step afterwards rolls a new one.
		s_TempSpeed = -1.0f;
	}

	// 更新処理を実行する
	public static void UpdateExec()
	{
		TempCalc();
	}


	// 温度計算処理
	private static void TempCalc()
	{
		if(GameMgr.feverMode == eGameFeverMode.Fever) {
			s_Temp = 40.0f;
			return;
		}

		s_Timer += Time.deltaTime;
		
		// Changes wait until more than 0.5 s has built up, and each is scaled by that elapsed
		// time, so the rate stays per second whatever the frame rate.
		if(0.5f < s_Timer) {
			s_Temp += boilingWaterEffect * s_Timer;
			s_Temp -= coldWaterEffect * s_Timer;

			s_Temp += tempSpeed * s_Timer;

			s_Temp += EBSingleton<CharaMgr>.GetInstance().GetSkillEffectTempSpeed() * s_Timer;

			// The newly rolled drift only takes effect on the next step, not this one.
			s_TempSpeed = GameValueDefine.BathTempChangeMin + 2.0f * Random.value;

			if(s_Temp <  0.0f) s_Temp = 0.0f;
			if(100.0f < s_Temp) s_Temp = 100.0f;
			
			s_Timer = 0.0f;
		}
	}
	
	// 温度変化量計算処理
	public static float CalcWaterEffect(float Water)
	{
		// 270 * Water * 0.1 is 27 * Water, so Water = 1 gives Coef1 * 729 + Coef2 * 27, and no
		// water gives 0.
		return GameValueDefine.BathTempCoef1 * Mathf.Pow(270.0f * Water * 0.1f, 2.0f) + GameValueDefine.BathTempCoef2 * (270.0f * Water * 0.1f);
	}
}
