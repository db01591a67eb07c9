/*
 * Holds the game's shared static state: score, level, combo, recovery pots, tutorial flags, review
 * and save times, and game-over flags. Fever and event values pass straight through to
 * FeverModeMain and EventMain. Init fills the state from SaveMgr.saveData, or from defaults when
 * there is none, then starts the fever and event modules. UpdateExec, called each frame of active
 * play, raises the level every ten seconds and then runs the fever and event state machines in
 * that order.
 */
using System;
using UnityEngine;

/// <summary>
/// ゲーム管理クラス
/// </summary>
public class GameMgr
{
	/// <summary>ゲーム期間経過時間</summary>
    private static float s_GameLvTimer = 0.0f;

	/// <summary>
	/// Score stays in 0..999999: setting -5 stores 0 and 1000000 stores 999999.
	/// </summary>
	private static int	s_Score = 0;			public	static	int		score		{ get { return s_Score; } set{s_Score = value;if(s_Score<0)s_Score=0;if(999999<s_Score)s_Score=999999;} }
	private static int	s_GameLevel = 0;		public	static	int		gameLevel	{ get { return s_GameLevel; } set{s_GameLevel = value; } }
	/// <summary>
	/// Combo changes are dropped until the first tutorial is done, and values above 999 become 999;
	/// there is no lower clamp.
	/// </summary>
	private static int	s_Combo = 0;			public	static	int		combo		{ get { return s_Combo; } set{if(isTutorialDone((int)OptionMenu.ePage.First)){s_Combo = value;if(999<s_Combo)s_Combo = 999;}} }
	private static int	s_RecoverPotNum = 2;	public	static	int		recoverPotNum{ get { return s_RecoverPotNum; } set{ s_RecoverPotNum = value; } }

    /// <summary>現在のコンボレート</summary>
	public	static	float	comboRate	{get{ return GetComboRate(combo); }}

	/// <summary>前回の保存時間</summary>
	private static DateTime s_LastSaveTime = new DateTime(2013, 1, 1);
	public	static	DateTime	lastSaveTime {
		get{ return s_LastSaveTime; }
		set{ s_LastSaveTime = value; }
	}

	/// <summary>前回起動時の時間</summary>
	private static DateTime s_LastLoginTime = new DateTime(2013, 1, 1);
	public	static	DateTime	lastLoginTime {
		get{ return s_LastLoginTime; }
		set{ s_LastLoginTime = value; }
	}

	/// <summary>
	/// True when the device clock reads earlier than the last save time.
	/// </summary>
	public	static	bool	isSaveTimeError	{ get { return (DateTime.Now < s_LastSaveTime); } }

	/// <summary>イベント開始許可フラグ</summary>
	public	static	bool	canStartEvent { get { return EventMain.canStartEvent; } set { EventMain.canStartEvent = value; } }
	/// <summary>現在のイベント種別</summary>
	public	static	eGameEventType	eventType { get { return EventMain.eventType; } }
	/// <summary>現在のイベントの速さ</summary>
	public	static	float	eventTempSpeed { get { return EventMain.eventTempSpeed; } }

	//フィーバ値
	public	static	float	feverLV		{ get { return FeverModeMain.feverLV; } }
	public	static	float	fever		{ get { return FeverModeMain.fever; } set { FeverModeMain.fever = value; } }
	/// <summary>現在のフィーバモード</summary>
	public static eGameFeverMode feverMode { get { return FeverModeMain.feverMode; } }

	/// <summary>マップ切り替え終了待ちフラグ</summary>
	public static bool isWaitMapChange { get { return FeverModeMain.isWaitMapChange; } }
	/// <summary>フィーバ経過時間</summary>
	public static float feverTimer { get { return FeverModeMain.feverTimer; } }
	/// <summary>フィーバ終了</summary>
	public static bool isEndFeverMode
	{
		get{ return FeverModeMain.isEndFeverMode; }
		set { FeverModeMain.isEndFeverMode = value; }
	}

	/// <summary>チュートリアル中か</summary>
	private static bool[] s_TutorialDone = null;
	public static bool[] tutorialDone
	{
		get{ return s_TutorialDone; }
		set{ s_TutorialDone = value; }
	}

	public	static void SetTutorialDone(int Page)
	{
		// Both tutorial methods index the array directly, so Init must have run and Page must be
		// below OptionMenu.ePage.Max.
		s_TutorialDone[Page] = true;
	}

	/// <summary>チュートリアル中か</summary>
	public	static	bool	isTutorialDone(int Page)
	{
		return s_TutorialDone[Page];
	}

	/// <summary>レビューのお願いの状態</summary>
	private	static int		s_ReviewStep = 0;
	public	static	int		reviewStep	{get{return s_ReviewStep;} set{s_ReviewStep = value;}}

	/// <summary>前回お願いした時間。ベースは DateTime.Now でいい。</summary>
	private	static DateTime s_LastReviewTime = new DateTime(2013, 1, 1);
	public	static DateTime	lastReviewTime {
		get{ return s_LastReviewTime; }
		set{ s_LastReviewTime = value; }
	}

	/// <summary>ゲームオーバー中フラグ</summary>
	private static bool	s_IsGameOver = false;
	public	static	bool	isGameOver
	{
		get{ return s_IsGameOver; }
		set{ s_IsGameOver = value; }
	}

	private	static	bool	s_DoneCompleteView = false;
	public	static	bool	doneCompleteView
	{
		get{ return s_DoneCompleteView; }
		set{ s_DoneCompleteView = value; }
	}

	//初回チュートリアルのタイマー
	private	static	float	s_FirstTutorialTimer = 0.0f;
	public	static	float	firstTutorialTimer
	{
		get{ return s_FirstTutorialTimer; }
		set{ s_FirstTutorialTimer = value; }
	}

	///<summary>ゲーム管理クラスを初期化する</summary>
	public static void Init()
	{
		s_GameLvTimer = 0.0f;

		// With no save data, every value takes its default and no tutorial page is done.
		if (SaveMgr.saveData == null)
		{
			s_GameLevel = 1;
			s_Score = 0;
			s_ReviewStep = 0;
            s_Combo = 0;
            s_RecoverPotNum = 2;

			s_TutorialDone = new bool[(int)OptionMenu.ePage.Max];
			for (int i = 0; i < (int)OptionMenu.ePage.Max; i++) s_TutorialDone[i] = false;
		} else {
			s_GameLevel	= SaveMgr.saveData.GameLevel;
			s_Score		= SaveMgr.saveData.Score;
			s_Combo		= SaveMgr.saveData.Combo;
			s_RecoverPotNum	= SaveMgr.saveData.RecoverPotNum;
			s_ReviewStep = SaveMgr.saveData.ReviewStep;
			s_LastReviewTime = SaveMgr.saveData.LastReviewTime;
			s_DoneCompleteView = SaveMgr.saveData.DoneCompleteView;

			// A save with no tutorial array leaves s_TutorialDone as it was, or starts it with no
			// page done on a first Init.
			if (SaveMgr.saveData.TutorialDone != null) s_TutorialDone = SaveMgr.saveData.TutorialDone;
			else if (s_TutorialDone == null) s_TutorialDone = new bool[(int)OptionMenu.ePage.Max];

			// Saves below each version lack that field, so the value set in code stays.
			if (SaveMgr.saveData.Version >= 10) s_LastSaveTime = SaveMgr.saveData.LastSaveTime;
			if (SaveMgr.saveData.Version >= 11) s_LastLoginTime = SaveMgr.saveData.LastLoginTime;
			if (SaveMgr.saveData.Version >= 12) s_IsGameOver = SaveMgr.saveData.IsGameOver;
		}

		FeverModeMain.Init();
		EventMain.Init();
	}

	/// <summary>ゲーム管理クラスを実行する</summary>
	public static void UpdateExec()
	{
		s_GameLvTimer += Time.deltaTime;
		// Resetting to zero rather than subtracting drops the overshoot, so the level rises by one
		// about every ten seconds of play, and only while this method runs.
		if (s_GameLvTimer > 10.0f)
		{
			s_GameLevel += 1;
			s_GameLvTimer = 0.0f;
		}

		//チュートリアルの干渉演出
		if (0.0f < s_FirstTutorialTimer) s_FirstTutorialTimer -= Time.deltaTime;

		// Fever runs before events in each frame, so an event started here is seen by FeverExec
		// only on the next frame.
		FeverModeMain.FeverExec();
		EventMain.EventExec();
	}

	/// <summary>
	/// コンボのレートを取得
	/// </summary>
	/// <param name="ComboNum">コンボ数</param>
	/// <returns>レート(float％)</returns>
	public static float GetComboRate(int ComboNum)
	{
		// Each combo adds 0.3 to a base of 1: combo 0 gives 1.0 and combo 10 gives 4.0.
		return 1.0f + 0.3f * ComboNum;
	}
}
