/*
 * Runs the game's two special modes from one shared fever value, which is clamped to -100..100. At
 * 100, with no characters on screen, a timed Fever mode starts and plays a short series of
 * temperature orders; at -100, a Rust mode starts and lasts until the value climbs back to zero or
 * above. FeverExec is the per-frame state machine and FeverGameExec is the order game it drives.
 * Every field is static, so the whole program shares one state, and time only counts once MapMgr
 * reports its background switch done.
 */
using UnityEngine;

/// <summary>
/// フィーバモード管理
/// </summary>
public class FeverModeMain
{
	/// <summary>ゲーム中のフィーバ値</summary>
	private static float s_Fever = 0.0f;
	/// <summary>現在のフィーバモード</summary>
	private static eGameFeverMode s_FeverMode = eGameFeverMode.None;
	/// <summary>フィーバ終了リクエスト</summary>
	private static bool s_EndFeverMode = false;
	/// <summary>マップ切り替え終了待ちフラグ</summary>
	private static bool s_WaitMapChange = false;

	/// <summary>フィーバ経過時間</summary>
	private static float s_FeverTimer = 0.0f;
	/// <summary>フィーバ終了チェック中フラグ</summary>
	private static bool s_FeverEndCheck = false;
	/// <summary>フィーバの強さレベル</summary>
	private static float s_FeverLV = 0.0f;
	/// <summary>オーダー進行管理</summary>
	private static int s_FeverGameStep = 0;
	/// <summary>オーダータイプ</summary>
	private static int s_FeverGameType = 0;
	/// <summary>オーダー開始時の温度の差</summary>
	private static float s_FeverGameTempEffBuf = 0.0f;
	/// <summary>オーダー経過時間</summary>
	private static float s_FeverGameTimer = 0.0f;
	/// <summary>フィーバ中の化け物の実体</summary>
	private static GameObject s_FeverMob = null;
	/// <summary>フィーバ各段階の開始から表示終了までかかる時間</summary>
	private static float[] s_FeverDist = {3.0f, 3.0f, 3.0f, 2.0f, 1.5f};

	/// <summary>
	/// Starts at 0 for each Fever and moves by one per order, up on a hit and down on a miss, so
	/// after the five orders it lies between -5 and 5.
	/// </summary>
	public	static	float	feverLV		{ get { return s_FeverLV; } }

	/// <summary>フィーバ値</summary>
	public static float fever
	{
		get{ return s_Fever; }
		set
		{
			s_Fever = value;

			// Any gain past a limit lands exactly on it, so FeverExec and GameMain can test for
			// exactly 100 or -100.
			if (s_Fever < -100.0f) s_Fever = -100.0f;
			if (100.0f < s_Fever)  s_Fever = 100.0f;
		}
	}

	/// <summary>現在のフィーバモード</summary>
	public static eGameFeverMode feverMode { get { return s_FeverMode; } }
	/// <summary>マップ切り替え終了待ちフラグ</summary>
	public	static	bool	isWaitMapChange { get { return s_WaitMapChange; } }
	/// <summary>フィーバ経過時間</summary>
	public	static	float	feverTimer { get { return s_FeverTimer; } }

	/// <summary>フィーバ終了</summary>
	public	static	bool	isEndFeverMode
	{
		get	{ return s_EndFeverMode; }
		set { s_EndFeverMode = value; }
	}

	/// <summary>
	/// 初期化処理を行います。
	/// </summary>
	public static void Init()
	{
		if (SaveMgr.saveData != null) s_Fever = SaveMgr.saveData.Fever;
	}

	/// <summary>フィーバ発生/終了処理</summary>
	public static void FeverExec()
	{
		switch (s_FeverMode)
		{
		case eGameFeverMode.None:
			// A new mode only starts while both the game event and the map event are Normal;
			// otherwise the value just waits at its limit.
			if (GameMgr.eventType != eGameEventType.Normal) return;

			if (EBSingleton<MapMgr>.GetInstance().eventType != eGameEventType.Normal) return;

			// Fever also needs an empty screen, so a full gauge waits until the last character has
			// left.
			if (100.0f <= s_Fever && EBSingleton<CharaMgr>.GetInstance().charaNumNow == 0)
			{	//フィーバー発生
				s_FeverTimer = 0.0f;
				s_FeverMode = eGameFeverMode.Fever;

				// The timer is held until the background switch ends, so the 17.5 second limit and
				// the first order start from a finished map change.
				s_WaitMapChange = true;
				s_EndFeverMode	= false;
				s_FeverEndCheck	= false;

				FeverGameInit();

				//背景更新リクエスト
				EBSingleton<MapMgr>.GetInstance().SetFever(eGameFeverMode.Fever);
			} else if (s_Fever <= -100.0f) {
				//有害石鹸発生
				s_FeverTimer = 0.0f;
				s_FeverMode = eGameFeverMode.Rust;

				s_WaitMapChange = true;
				s_EndFeverMode	= false;

				//背景更新リクエスト
				EBSingleton<MapMgr>.GetInstance().SetFever(eGameFeverMode.Rust);
			}
			break;
		default:
			// Nothing else runs here, not even the timer, until MapMgr sets changedFeverMode.
			if (s_WaitMapChange)
			{	//マップの切り替え終了待ち
				if (EBSingleton<MapMgr>.GetInstance().changedFeverMode)
				{
					s_WaitMapChange = false;
				}
				break;
			}
			s_FeverTimer += Time.deltaTime;

			if (s_FeverMode == eGameFeverMode.Fever)
			{
				if (s_FeverEndCheck == false)
				{
					FeverGameExec();

					// The 17.5 seconds count from the end of the map change; the end request is
					// the isEndFeverMode flag set from outside.
					if (s_FeverTimer > 17.5f || s_EndFeverMode)
					{	//時間、もしくは、中断ボタンで終了
						s_FeverEndCheck = true;

						EBSingleton<CharaMgr>.GetInstance().ForceAllHappy();

						//ゲームインターフェース削除
						EBSingleton<GameUIMgr>.GetInstance().DestroyFeverUI();
					}
				} else {
					// Uses the object made by CreateFeverObj; it rises 6.25 units per second until
					// every character forced happy above has left.
					Vector3 MobPos = s_FeverMob.transform.position;
					MobPos.y += 6.25f * Time.deltaTime;
					s_FeverMob.transform.position = MobPos;

					if (EBSingleton<CharaMgr>.GetInstance().charaNumNow == 0)
					{
						// Only Fever resets the value to zero on exit; Rust leaves it wherever it
						// climbed to.
						s_FeverMode = eGameFeverMode.None;
						s_Fever = 0.0f;

						//フィーバー終了
						EBSingleton<MapMgr>.GetInstance().SetFever(eGameFeverMode.ReturnNone);
					}
				}
			} else if (s_FeverMode == eGameFeverMode.Rust)
			{
				// Rust has no timer: it ends once gains bring the value from -100 back to zero or
				// higher.
				if (s_Fever >= 0.0f)
				{
					s_FeverMode = eGameFeverMode.None;
					//石鹸終了
					EBSingleton<MapMgr>.GetInstance().SetFever(eGameFeverMode.ReturnNone);
				}
			}
			break;
		}
	}

	/// <summary>
	/// フィーバー中に登場させる化け物を作成します。
	/// </summary>
	public static void CreateFeverObj()
	{
		s_FeverMob = EBSingleton<EffectMgr>.GetInstance().Create(eEffectLabel.FevarMob,
			Vector3.zero).gameObject;
	}

	/// <summary>
	/// フィーバー中に登場させる化け物を削除します。
	/// </summary>
	public static void DeleteFeverObj()
	{
		Util.SafeDestroy(ref s_FeverMob);
	}

	/// <summary>フィーバーモードのゲーム部分を初期化する</summary>
	public static void FeverGameInit()
	{
		// Step 0 with type 0 means no order is open, so the next FeverGameExec call sets up the
		// first one.
		s_FeverGameStep			= 0;
		s_FeverGameType			= 0;
		s_FeverGameTempEffBuf	= 0.0f;
		s_FeverGameTimer		= 0.0f;

		s_FeverLV				= 0.0f;

		//フィーバーオーダーインターフェース削除
		EBSingleton<GameUIMgr>.GetInstance().DestroyFeverUI();
	}

	/// <summary>フィーバーモードのゲーム部分を実行する</summary>
	public static void FeverGameExec()
	{
		// Five orders are played, one per entry of s_FeverDist; later frames of the Fever do
		// nothing here.
		if (s_FeverGameStep >= 5) return;

		// Type 0 means a new order must be set. Type 1 asks for the difference to rise and -1 asks
		// for it to fall, chosen against the present difference so there is room to move.
		if (s_FeverGameType == 0)
		{	//オーダー設定
			//現在の温度の差を取得  (お湯の温度 - 水の温度)
			s_FeverGameTempEffBuf =
				BathTempMgr.boilingWaterEffect - BathTempMgr.coldWaterEffect;

			//オーダーは現在の温度の差から近い方を要求する
			if (s_FeverGameTempEffBuf > 10.0f)			   s_FeverGameType =  -1;
			else if (s_FeverGameTempEffBuf < -10.0f)	   s_FeverGameType =   1;
			else{	//10以下ならランダムにオーダー設定  10 以下 -10 以上
				// For a difference from -10 to 10, either direction is picked with equal chance.
				s_FeverGameType = 1;
				if (Random.value < 0.5f) s_FeverGameType = -1;
			}

			//オーダーインターフェース作成
			if (s_FeverGameType == 1)
			{
				EBSingleton<GameUIMgr>.GetInstance().FeverTempOrderCreate(true, s_FeverGameStep);
			} else {
				EBSingleton<GameUIMgr>.GetInstance().FeverTempOrderCreate(false, s_FeverGameStep);
			}

			// The order's time starts on the next frame, because this branch adds no deltaTime.
			s_FeverGameTimer = 0.0f;
		}else{
			s_FeverGameTimer += Time.deltaTime;
			//オーダー開始から結果を表示するまでの時間
			if (s_FeverGameTimer > s_FeverDist[s_FeverGameStep])
			{
				//現在の温度の差を取得  (お湯の温度 - 水の温度)
				float	TempEffNow = BathTempMgr.boilingWaterEffect - BathTempMgr.coldWaterEffect;
				// Only the change since the order began counts. Example: with a threshold of 5, a
				// type -1 order opened at 12 and read at 4 gives -8, below -5, a hit; read at 9 it
				// gives -3, a miss.
				float	TempEffDist = TempEffNow - s_FeverGameTempEffBuf;

				//オーダーの温度差
				bool	TempEffCheck = TempEffDist < (-Mathf.Abs(GameValueDefine.FeverAnswerThreshold));
				if (s_FeverGameType == 1) TempEffCheck = Mathf.Abs(GameValueDefine.FeverAnswerThreshold) < TempEffDist;

				//オーダーインターフェース削除
				EBSingleton<GameUIMgr>.GetInstance().DestroyFeverUI();

				//オーダー終了処理
				if (TempEffCheck)
				{	//的中
					EBSingleton<GameMain>.GetInstance().PlaySE(eGameSE.Good);

					EBSingleton<GameUIMgr>.GetInstance().FeverLvChangeCreate(true);
					s_FeverLV ++;
				}else{		//外れ
					EBSingleton<GameMain>.GetInstance().PlaySE(eGameSE.Bad);

					EBSingleton<GameUIMgr>.GetInstance().FeverLvChangeCreate(false);
					s_FeverLV --;
				}
				// Resetting the type makes the next call open the order for the following step.
				s_FeverGameType = 0;
				s_FeverGameStep ++;
			}
		}
	}
}
