/*
 * Gates and lists splash-character spawns. SplCharaGenCheck maps each eSplCharaPopCheck value to a
 * static test through a delegate array, and Init must fill that array before CanGeneration is
 * called. Each test reads live game or clock state and compares it with the check's ValueArr.
 * SplCharaPopDataTbl.Init then builds 24 SplCharaPopDataLine rows, each with three checks and one
 * or more CharaPopData entries. It stores them by index with the row ID as label, then calls
 * InitDistCounter.
 */
using UnityEngine;
using System;

/// <summary>
// スプラッシュキャラの出現条件チェック
/// </summary>
public class SplCharaGenCheck
{
	/// <summary>
	/// Signature shared by every test; the check instance passes itself so the test can read its
	/// ValueArr.
	/// </summary>
	public delegate bool GenCheckFunc( SplCharaGenCheck Data );
	public eSplCharaPopCheck	Type;
	/// <summary>
	/// Every test here reads at most ValueArr[0] and ValueArr[1], and none reads index 2. Range
	/// tests treat the pair as an inclusive minimum and maximum.
	/// </summary>
	public float[]				ValueArr;
	
    public SplCharaGenCheck(eSplCharaPopCheck type, float[] valueArr) {
        Type		= type;
        ValueArr	= valueArr;
    }
	
	/// <summary>
	/// Indexed by (int)Type. It is null until Init runs, so calling CanGeneration before Init
	/// throws NullReferenceException.
	/// </summary>
	private static GenCheckFunc[] s_Func;
	
	public bool CanGeneration() {
		// Dispatches on Type through s_Func. A Type whose slot Init left unassigned yields a null
		// delegate and throws.
		return s_Func[(int)Type](this);
	}
	
	public static void Init() {
		// The size must cover every eSplCharaPopCheck value. A value of Max or more throws
		// IndexOutOfRange.
		s_Func = new GenCheckFunc[(int)eSplCharaPopCheck.Max];
		// The None test returns true, so CanGeneration on a None-padded slot is always true.
		s_Func[(int)eSplCharaPopCheck.None]	= GenCheck_None;
		s_Func[(int)eSplCharaPopCheck.BathTemp]	= GenCheck_BathTemp;
		s_Func[(int)eSplCharaPopCheck.PlayRhythm]	= GenCheck_PlayRhythm;
		s_Func[(int)eSplCharaPopCheck.Combo]	= GenCheck_Combo;
		s_Func[(int)eSplCharaPopCheck.Fever]	= GenCheck_Fever;
		s_Func[(int)eSplCharaPopCheck.CheckDay]	= GenCheck_CheckDay;
		s_Func[(int)eSplCharaPopCheck.CheckTime]	= GenCheck_CheckTime;
		s_Func[(int)eSplCharaPopCheck.EventOnly]	= GenCheck_EventOnly;
		s_Func[(int)eSplCharaPopCheck.GuestNum]	= GenCheck_GuestNum;
	}
	
	private static bool GenCheck_None( SplCharaGenCheck Data ) {
		return true;
	}
	private static bool GenCheck_BathTemp( SplCharaGenCheck Data ) {
		// Inclusive range: with {48,100}, a temperature of 48 passes and 47.9 fails.
		float Val	= BathTempMgr.temp;
		return Data.ValueArr[0]<=Val && Val<=Data.ValueArr[1];
	}
	private static bool GenCheck_PlayRhythm( SplCharaGenCheck Data ) {
		// Reads the CharaMgr singleton's playRhythm at call time; both bounds are inclusive.
		float Val	= EBSingleton<CharaMgr>.GetInstance().playRhythm;
		return Data.ValueArr[0]<=Val && Val<=Data.ValueArr[1];
	}
	private static bool GenCheck_Combo( SplCharaGenCheck Data ) {
		// Combo is compared as a float; {12,99999} passes for combos 12 through 99999.
		float Val	= GameMgr.combo;
		return Data.ValueArr[0]<=Val && Val<=Data.ValueArr[1];
	}
	private static bool GenCheck_Fever( SplCharaGenCheck Data ) {
		float fCheckLevel = GameMgr.fever;
		return Data.ValueArr[0]<=fCheckLevel && fCheckLevel<=Data.ValueArr[1];
	}
	private static bool GenCheck_CheckDay( SplCharaGenCheck Data ) {
		// Compares only the day of the month, with the bounds rounded: {13,13} passes on the 13th
		// of any month. The range does not wrap, so a minimum above the maximum never passes.
		return Mathf.RoundToInt(Data.ValueArr[0])<=DateTime.Now.Day && DateTime.Now.Day<=Mathf.RoundToInt(Data.ValueArr[1]);
	}
	// 時刻はHHMM形式。100で割った商を時、余りを分として計算
	private static bool GenCheck_CheckTime( SplCharaGenCheck Data ) {
		// Worked example: 1600 gives 16 + 0/60 = 16.0 and 1759 gives 17 + 59/60 ≈ 17.983, so local
		// time 17:30 (17.5) passes. Both ends are inclusive, and the range does not wrap past
		// midnight.
		float x = Mathf.Floor(Mathf.Round(Data.ValueArr[0])/100)+( Mathf.RoundToInt(Data.ValueArr[0]) % 100 ) /60f;
		// Current local time in fractional hours. Seconds are dropped, so 17:59:59 counts as
		// 17.983.
		float y = DateTime.Now.Hour + DateTime.Now.Minute / 60f;
		float z = Mathf.Floor(Mathf.Round(Data.ValueArr[1])/100) + ( Mathf.RoundToInt(Data.ValueArr[1]) % 100 ) /60f;
		return x <= y && y <= z;
	}
	private static bool GenCheck_EventOnly( SplCharaGenCheck Data ) {
		// The value is rounded first, so 0.4 becomes case 0; any value other than 0, 1 or 2 falls
		// through to false.
		int EventType = Mathf.RoundToInt(Data.ValueArr[0]);
		// 0…両イベント、1…砂漠のみチェック、2…雪山のみチェック
		switch( EventType ) {
		case 0:
			// Case 0 accepts either event type; any other GameMgr.eventType fails.
			return GameMgr.eventType==eGameEventType.Desert || GameMgr.eventType==eGameEventType.SnowMountain;
		case 1:
			return GameMgr.eventType==eGameEventType.Desert;
		case 2:
			return GameMgr.eventType==eGameEventType.SnowMountain;
		}
		return false;
	}
	private static bool GenCheck_GuestNum( SplCharaGenCheck Data ) {
		// Integer guest count, widened to float for the comparison with the inclusive bounds.
		int Val = EBSingleton<CharaMgr>.GetInstance().genGuestNum;
		return Data.ValueArr[0]<=Val && Val<=Data.ValueArr[1];
	}
}

public class SplCharaPopDataTbl : SplCharaPopDataTblBase
{
	public SplCharaPopDataTbl() {
	}
	//-------- クラス関数
	/// <summary>
	/// テーブルを初期化。配列に値を設定
	/// </summary>
	public static void Init() {
		//-------- 配列サイズ指定
		s_Dummy = null;
		// Matches the 24 rows below, indices 0 through 23.
		DataArrInit( 24 );

// ID	SetLevel	GenRate	GenDist	RustFlag	出現条件	出現キャラ
		SetData(  0, new SplCharaPopDataLine(   0, 0, 0.3f, 6 ,0,new SplCharaGenCheck[]{new SplCharaGenCheck(eSplCharaPopCheck.Combo, new float[]{12,99999,0 }),new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] ),new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] )},
            				 new CharaPopData[]{
					    new CharaPopData(eCharaLabel.American, 100, 1), 
					} ), 0);
		// In every row the label passed last equals the row ID, not the index: row 1 is stored at
		// index 1 under label 100. Unused check slots are None with a zeroed float[3]. Here
		// CheckTime {700,1000} passes from 7:00 through 10:00 local time.
		SetData(  1, new SplCharaPopDataLine( 100, 1, 0.1f,  0 ,0,new SplCharaGenCheck[]{new SplCharaGenCheck(eSplCharaPopCheck.CheckTime, new float[]{700,1000,0 }),new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] ),new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] )},
            				 new CharaPopData[]{
					    new CharaPopData(eCharaLabel.Capybara, 100, 1), 
					} ), 100);
		// CheckTime {1600,1759} covers 16:00 through 17:59, giving the same character as row 1 a
		// second time window.
		SetData(  2, new SplCharaPopDataLine( 101, 1, 0.1f,  0 ,0,new SplCharaGenCheck[]{new SplCharaGenCheck(eSplCharaPopCheck.CheckTime, new float[]{1600,1759,0 }),new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] ),new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] )},
            				 new CharaPopData[]{
					    new CharaPopData(eCharaLabel.Capybara, 100, 1), 
					} ), 101);
		// The Combo check {16,99999} passes for combos from 16 up to 99999.
		SetData(  3, new SplCharaPopDataLine( 102, 1, 0.5f,  4 ,0,new SplCharaGenCheck[]{new SplCharaGenCheck(eSplCharaPopCheck.Combo, new float[]{16,99999,0 }),new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] ),new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] )},
            				 new CharaPopData[]{
					    new CharaPopData(eCharaLabel.Penguin, 50, 100), 
					    new CharaPopData(eCharaLabel.Oni, 50, 100), 
					} ), 102);
		SetData(  4, new SplCharaPopDataLine( 103, 1, 0.7f,  3 ,0,new SplCharaGenCheck[]{new SplCharaGenCheck(eSplCharaPopCheck.Combo, new float[]{12f,99999f,0 }),new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] ),new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] )},
            				 new CharaPopData[]{
					    new CharaPopData(eCharaLabel.Hominid, 20, 1), 
					    new CharaPopData(eCharaLabel.Penguin, 20, 100), 
					    new CharaPopData(eCharaLabel.American, 20, 100), 
					    new CharaPopData(eCharaLabel.TestBlackOyaji, 20, 100), 
					    new CharaPopData(eCharaLabel.Gorilla, 20, 100), 
					} ), 103);
		SetData(  5, new SplCharaPopDataLine( 201, 2, 0.7f,  6 ,0,new SplCharaGenCheck[]{new SplCharaGenCheck(eSplCharaPopCheck.Combo, new float[]{12,99999,0 }),new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] ),new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] )},
            				 new CharaPopData[]{
					    new CharaPopData(eCharaLabel.Dragon, 80, 2), 
					    new CharaPopData(eCharaLabel.Caesar, 20, 1), 
					} ), 201);
		// PlayRhythm {0,80} passes while CharaMgr.playRhythm is between 0 and 80 inclusive.
		SetData(  6, new SplCharaPopDataLine( 300, 3, 0f , 0 ,1,new SplCharaGenCheck[]{new SplCharaGenCheck(eSplCharaPopCheck.PlayRhythm, new float[]{0f   ,80f  ,0 }),new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] ),new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] )},
            				 new CharaPopData[]{
					    new CharaPopData(eCharaLabel.TestOyaji, 25, 100), 
					    new CharaPopData(eCharaLabel.TestBlackOyaji, 25, 2), 
					    new CharaPopData(eCharaLabel.OldMan1, 25, 100), 
					    new CharaPopData(eCharaLabel.OldMan2, 25, 100), 
					} ), 300);
		// Uses all three check slots: PlayRhythm 0 to 90, CheckTime 7:00 through 20:00 and Combo
		// 12 or more.
		SetData(  7, new SplCharaPopDataLine( 301, 3, 0.7f,  6 ,0,new SplCharaGenCheck[]{new SplCharaGenCheck(eSplCharaPopCheck.PlayRhythm, new float[]{0f   ,90f  ,0 }),new SplCharaGenCheck(eSplCharaPopCheck.CheckTime, new float[]{ 700,2000,0 }),new SplCharaGenCheck(eSplCharaPopCheck.Combo, new float[]{12,99999,0 })},
            				 new CharaPopData[]{
					    new CharaPopData(eCharaLabel.RichKid, 15 , 1  ), 
					    new CharaPopData(eCharaLabel.SumoWrestler, 20 , 2 ), 
					    new CharaPopData(eCharaLabel.Sebastian, 65, 100), 
					} ), 301);
		// Same rhythm and time window as row 7 but with no combo check, leaving the third slot as
		// None.
		SetData(  8, new SplCharaPopDataLine( 302, 3, 0.1f,  0 ,0,new SplCharaGenCheck[]{new SplCharaGenCheck(eSplCharaPopCheck.PlayRhythm, new float[]{0f   ,90f  ,0 }),new SplCharaGenCheck(eSplCharaPopCheck.CheckTime, new float[]{ 700,2000,0 }),new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] )},
            				 new CharaPopData[]{
					    new CharaPopData(eCharaLabel.RichKid, 8 , 1  ), 
					    new CharaPopData(eCharaLabel.Sebastian, 92, 100), 
					} ), 302);
		
		// GuestNum {3,12} compares CharaMgr.genGuestNum, inclusive, alongside a Combo check of 16
		// or more.
		SetData(  9, new SplCharaPopDataLine( 400, 4, 0.8f, 8 ,0,new SplCharaGenCheck[]{new SplCharaGenCheck(eSplCharaPopCheck.Combo, new float[]{16, 99999,0 }),new SplCharaGenCheck(eSplCharaPopCheck.GuestNum, new float[]{3, 12,0 }),new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] )},
            				 new CharaPopData[]{
					    new CharaPopData(eCharaLabel.Alien, 25, 1), 
					    new CharaPopData(eCharaLabel.Robot, 25, 100), 
					    new CharaPopData(eCharaLabel.Dragon, 25, 2), 
						new CharaPopData(eCharaLabel.Penguin , 25, 100), 
					} ), 400);
		// ここからはキャラ補充以降のIDを入れていく
		SetData( 10, new SplCharaPopDataLine( 500,-1, 0.3f,  6 ,-1,new SplCharaGenCheck[]{new SplCharaGenCheck(eSplCharaPopCheck.Combo, new float[]{12,99999,0 }),new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] ),new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] )},
            				 new CharaPopData[]{
					    new CharaPopData(eCharaLabel.Ghost,   100 , 1 ), 
					} ), 500);
		// All three checks are None, so CanGeneration passes for each of them unconditionally.
		SetData( 11, new SplCharaPopDataLine( 501,-1, 0.12f,  0 ,-1,new SplCharaGenCheck[]{new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] ),new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] ),new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] )},
            				 new CharaPopData[]{
					    new CharaPopData(eCharaLabel.Ghost,   100 , 1 ), 
					} ), 501);
		// BathTemp {48,100} reads BathTempMgr.temp. Rows 12 and 13 differ only in GenRate and this
		// extra Combo check.
		SetData( 12, new SplCharaPopDataLine( 502,-1, 0.7f,  8 ,0, new SplCharaGenCheck[]{new SplCharaGenCheck(eSplCharaPopCheck.BathTemp, new float[]{48, 100,0 }),new SplCharaGenCheck(eSplCharaPopCheck.Combo, new float[]{16f,99999f ,0}),new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] )},
            				 new CharaPopData[]{
					    new CharaPopData(eCharaLabel.Rongbeard,   100 , 1 ), 
					} ), 502);
		SetData( 13, new SplCharaPopDataLine( 503,-1, 0.4f,  8 ,0, new SplCharaGenCheck[]{new SplCharaGenCheck(eSplCharaPopCheck.BathTemp, new float[]{48, 100,0 }),new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] ),new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] )},
            				 new CharaPopData[]{
					    new CharaPopData(eCharaLabel.Rongbeard,   100 , 1 ), 
					} ), 503);
		// CheckTime {1200,1300} covers 12:00 through 13:00 inclusive; all three slots are used
		// here.
		SetData( 14, new SplCharaPopDataLine( 504,-1, 0.7f,  8 ,0, new SplCharaGenCheck[]{new SplCharaGenCheck(eSplCharaPopCheck.CheckTime, new float[]{ 1200,1300,0 }),new SplCharaGenCheck(eSplCharaPopCheck.Combo, new float[]{ 16,99999,0 }),new SplCharaGenCheck(eSplCharaPopCheck.GuestNum, new float[]{ 3, 12,0 })},
            				 new CharaPopData[]{
					    new CharaPopData(eCharaLabel.Workaholic,  100, 1 ), 
					} ), 504);
		// Like row 14 minus its Combo check, with None in the middle slot and GuestNum last.
		SetData( 15, new SplCharaPopDataLine( 505,-1, 0.4f,  8 ,0, new SplCharaGenCheck[]{new SplCharaGenCheck(eSplCharaPopCheck.CheckTime, new float[]{ 1200,1300,0}),new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] ),new SplCharaGenCheck(eSplCharaPopCheck.GuestNum, new float[]{ 3, 12,0})},
            				 new CharaPopData[]{
					    new CharaPopData(eCharaLabel.Workaholic,  100, 1 ), 
					} ), 505);
		// CheckDay {13,13} limits this row to the 13th day of any month.
		SetData( 16, new SplCharaPopDataLine( 506,-1, 0.2f,  8 ,0, new SplCharaGenCheck[]{new SplCharaGenCheck(eSplCharaPopCheck.CheckDay, new float[]{13,13,0 }),new SplCharaGenCheck(eSplCharaPopCheck.Combo, new float[]{ 16, 99999, 0}),new SplCharaGenCheck(eSplCharaPopCheck.GuestNum, new float[]{ 3, 12,0})},
            				 new CharaPopData[]{
					    new CharaPopData(eCharaLabel.HalfJason,  100 , 1 ), 
					} ), 506);
		// Same day and guest checks as row 16, without the Combo check.
		SetData( 17, new SplCharaPopDataLine( 507,-1, 0.02f, 0 ,0, new SplCharaGenCheck[]{new SplCharaGenCheck(eSplCharaPopCheck.CheckDay, new float[]{13,13,0 }),new SplCharaGenCheck(eSplCharaPopCheck.GuestNum, new float[]{ 3, 12,0 }),new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] )},
            				 new CharaPopData[]{
					    new CharaPopData(eCharaLabel.HalfJason,  100 , 1 ), 
					} ), 507);
		// A single Combo check of 16 or more, with GenRate 1.
		SetData( 18, new SplCharaPopDataLine( 508,-1, 1f,    8 ,0, new SplCharaGenCheck[]{new SplCharaGenCheck(eSplCharaPopCheck.Combo, new float[]{ 16, 99999, 0}),new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] ),new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] )},
            				 new CharaPopData[]{
					    new CharaPopData(eCharaLabel.Kaiser,  100 , 1 ), 
					} ), 508);
		SetData( 19, new SplCharaPopDataLine( 509,-1, 1f,    0 ,-1,new SplCharaGenCheck[]{new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] ),new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] ),new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] )},
            				 new CharaPopData[]{
					    new CharaPopData(eCharaLabel.TestOyaji,  50 , 1 ), 
					    new CharaPopData(eCharaLabel.OldMan1 ,  25, 1 ), 
					    new CharaPopData(eCharaLabel.OldMan2, 25, 1 ), 
					} ), 509);
		SetData( 20, new SplCharaPopDataLine( 510,-1, 0.0014f, 8 ,0, new SplCharaGenCheck[]{new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] ),new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] ),new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] )},
            				 new CharaPopData[]{
					    new CharaPopData(eCharaLabel.Kaiser,  100 , 1 ), 
					} ), 510);
		// Same checks as row 17, but with GenRate 1 and GenDist 28, the largest distance in the
		// table.
		SetData( 21, new SplCharaPopDataLine( 511,-1, 1f,    28,0, new SplCharaGenCheck[]{new SplCharaGenCheck(eSplCharaPopCheck.CheckDay, new float[]{13,13,0 }),new SplCharaGenCheck(eSplCharaPopCheck.GuestNum, new float[]{ 3, 12,0}),new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] )},
            				 new CharaPopData[]{
					    new CharaPopData(eCharaLabel.HalfJason,  100 , 1 ),
					} ), 511);
		// Rows 22 and 23 use IDs 998 and 999 as labels and GenRate 0, with no conditions.
		SetData( 22, new SplCharaPopDataLine( 998,-1, 0f,    0 ,1, new SplCharaGenCheck[]{new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] ),new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] ),new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] )},
            				 new CharaPopData[]{
					    new CharaPopData(eCharaLabel.Workaholic,  100, 1 ), 
					} ), 998);
		// Six candidates, the largest Data array in the table.
		SetData( 23, new SplCharaPopDataLine( 999,-1, 0f,    0 ,0, new SplCharaGenCheck[]{new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] ),new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] ),new SplCharaGenCheck(eSplCharaPopCheck.None, new float[3] )},
            				 new CharaPopData[]{
					    new CharaPopData(eCharaLabel.TestOyaji,  100 , 100 ), 
					    new CharaPopData(eCharaLabel.SumoWrestler,  100 , 2 ), 
					    new CharaPopData(eCharaLabel.OldMan1,  100 , 100 ), 
					    new CharaPopData(eCharaLabel.OldMan2, 100 , 100 ), 
						new CharaPopData(eCharaLabel.American, 100 , 100 ), 
						new CharaPopData(eCharaLabel.Kid, 100 , 100 ), 
					} ), 999);
		
		// Runs after all 24 rows are stored.
		InitDistCounter();
	}
}
