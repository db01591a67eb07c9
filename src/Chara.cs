/*
 * Drives one character through jumping into a bath cell, sitting in it while reacting to the
 * thermometer, and leaving either happy or angry. Update does nothing until Create or
 * CreateFromSaveData has run; after that it dispatches each frame on the current mode. Jump and
 * angry-exit motion go to CharaJumpExec and CharaJumpOutBadExec, which use this object's timer,
 * step and positions through its public properties. ChangeMode builds each mode's effects and then
 * resets step and timer. TempCheck, called from outside, moves humor and good count in the
 * CharaState and can itself switch to an exit mode.
 */
using UnityEngine;

// キャラクター
public class Chara : MonoBehaviour
{
	// スプライト名リスト
	static string[] s_PictSpriteName = new string[]
	{
		"00",			// 0
		"01",			// 1
		"02",			// 2
		"Nomal",		// 3
		"Good",			// 4
		"Hot",			// 5
		"Cold",			// 6
		"Happy",		// 7
		"Angry",		// 8
		"Angry01",		// 9
		"Angry02",		// 10
		"Bomb",			// 11
		"Moguru",		// 12
		"Deru",			// 13
		"Wait",			// 14
	};

	// スプライトネームリスト
	static string[] s_PictSpriteNameHead = new string[]
	{
		"Chara001_",				// 0 ヒトタイプ
		"Chara002_",				// 1 ラージサイズタイプ
		"Chara003_Sumou_",			// 2 力士
		"Chara004_Penguin_",		// 3 ペンギン
		"Chara005_Sukunahikona_",	// 4 生命
		"Chara006_Oni_",			// 5 鬼
		"Chara007_Ojisan01_",		// 6 おっさんA（ロボット）
		"Chara008_Ojisan02_",		// 7 おっさんB（宇宙人）
		"Chara009_Genjin_",			// 8 原人
		"Chara0010_Gankoji_",		// 9 ガンコ爺
		"Chara011_Okama_",			// 10 オカマ
		"Chara012_American_",		// 11 プロレスラー
		"Chara013_Gorilla_",		// 12 ゴリラ
		"Chara014_Geinoujin_",		// 13 芸能人
		"Chara015_Obotchama_",		// 14 オボッチャマ君
		"Chara016_Yurei_",			// 15 幽霊
		"Chara017_Ojiisan_",		// 16 坊主（ネッチョリ系）
		"Chara018_Shitsuji_",		// 17 執事
		"Chara019_Romajin_",		// 18 ローマ人
		"Chara020_Koutei_",			// 19 皇帝
		"Chara021_Kentoushi_",		// 20 剣闘士
		"Chara022_Dragon_",			// 21 ドラゴン
		"Chara023_Afuro_",			// 22 アフロマン
		"Chara024_Creature_",		// 23 クリーチャー
		"Chara025_Kodomo_",			// 24 子供
		"Chara026_Capybara_",		// 25 カピバラ
		"Chara027_Kigyosenshi_",	// 26 企業戦士
		"Chara028_Uchujin_",		// 27 宇宙人
		"Chara029_Robot_",			// 28 ロボット
		"Chara030_Jason_",			// 29 ジェイソン
	};

	// お風呂に入っている時のベース位置（TargetOfsで調整する為の基本位置）
	static Vector3[] s_BathingBasePos = new Vector3[]
	{
		new Vector3(   0f, 0.46f, -11.2f),		// 0 ヒトタイプ
		new Vector3(   0f, 0.46f, -11.2f),		// 1 ラージサイズタイプ
		new Vector3(   0f, 0.28f, -11.2f),		// 2 力士
		new Vector3(   0f, 0.46f, -11.2f),		// 3 ペンギン
		new Vector3(   0f, 0.55f, -11.2f),		// 4 生命
		new Vector3(   0f, 0.31f, -11.2f),		// 5 鬼
		new Vector3(   0f, 0.41f, -11.2f),		// 6 おっさんA（ロボット）
		new Vector3(   0f, 0.40f, -11.2f),		// 7 おっさんB（宇宙人）
		new Vector3(   0f, 0.46f, -11.2f),		// 8 原人
		new Vector3(   0f, 0.33f, -11.2f),		// 9 ガンコ爺
		new Vector3(   0f, 0.48f, -11.2f),		// 10 オカマ
		new Vector3(   0f, 0.48f, -11.2f),		// 11 プロレスラー
		new Vector3(   0f, 0.54f, -11.2f),		// 12 ゴリラ
		new Vector3(   0f, 0.54f, -11.2f),		// 13 芸能人
		new Vector3(   0f, 0.45f, -11.2f),		// 14 オボッチャマ君
		new Vector3(   0f, 0.45f, -11.2f),		// 15 幽霊
		new Vector3(   0f, 0.45f, -11.2f),		// 16 坊主（ネッチョリ系）
		new Vector3(   0f, 0.45f, -11.2f),		// 17 執事
		new Vector3(   0f, 0.29f, -11.2f),		// 18 ローマ人
		new Vector3(   0f, 0.40f, -11.2f),		// 19 皇帝
		new Vector3(   0f, 0.40f, -11.2f),		// 20 剣闘士
		new Vector3(   0f, 0.40f, -11.2f),		// 21 ドラゴン
		new Vector3(   0f, 0.46f, -11.2f),		// 22 アフロマン
		new Vector3(   0f, 0.46f, -11.2f),		// 23 クリーチャー
		new Vector3(   0f, 0.31f, -11.2f),		// 24 子供
		new Vector3(   0f, 0.48f, -11.2f),		// 25 カピバラ
		new Vector3(   0f, 0.48f, -11.2f),		// 26 企業戦士
		new Vector3(   0f, 0.41f, -11.2f),		// 27 宇宙人
		new Vector3(   0f, 0.51f, -11.2f),		// 28 ロボット
		new Vector3(   0f, 0.51f, -11.2f),		// 29 ジェイソン
	};

	/// <summary>
	/// Y base values for the happy-exit effect, paired by index with s_ScreenRatio; GetRatioAdj
	/// interpolates between neighbouring entries.
	/// </summary>
	static float[] s_SRAdjY = {   				// スクリーンアスペクトレート毎の座標調整用
		5.04f,				// スクリーンアスペクトレート＝ 16:9
		5.27f,				// スクリーンアスペクトレート＝ 8:5
		5.36f,				// スクリーンアスペクトレート＝ 3:2
		5.71f,				// スクリーンアスペクトレート＝ 4:3
	};

	/// <summary>
	/// Must stay in descending order, widest first, because GetRatioAdj treats each neighbouring
	/// pair as a range between a larger and a smaller ratio.
	/// </summary>
	static float[] s_ScreenRatio = {  			// スクリーンアスペクトレート
		1.7777778f,			// 16:9
		1.6f,				// 8:5
		1.5f,				// 3:2
		1.3333334f,			// 4:3
	};

	// キャラ表示状態
	public enum ePict 
	{
		/// <summary>
		/// Values index s_PictSpriteName, and several names share one number (Dash and
		/// NewhalfWalk_2 are 1; GoustEctoplasm, AlienUFO_1 and NewhalfWalk_1 are 0). Aliased names
		/// pick the same sprite suffix and compare equal, so ChangePict treats them as no change.
		/// </summary>
		NewhalfWalk_1 = 0,		// 新ハーフウォーク
		NewhalfWalk_2 = 1,		// 新ハーフウォーク

		Dash = 1,		// ダッシュ

		Jump =2,		// ジャンプ

		Normal = 3,		// ノーマル
		Good = 4,		// Good
		Hot = 5,		// Hot
		Cold = 6,		// Cold
		Happy = 7,		// Hapy
		Angry = 8,		// Angry

		Breakdown1 = 9,	// Angry01
		Breakdown2 = 10,// Angry02

		Bomb = 11,		// 膨張
		Dive = 12, 		// 飛び込み
		Broach = 13,	// せり上がり

		AttendantForceAngry = 14, // 道連れ退出

		GoustEctoplasm = 0,	// 幽霊

		AlienUFO_1 = 0,		// ＵＦＯ
		AlienUFO_2 = 1,		// ＵＦＯ

		/// <summary>
		/// Equals the 15 entries of s_PictSpriteName. None (-1) is only the starting value of
		/// m_Pict, so the first real ChangePict always counts as a change.
		/// </summary>
		Max = 15,

		None = -1,		// 無し
	};

	// 温度チェック結果
	public enum eTempCheck
	{
		/// <summary>
		/// Returned when the character is not bathing and on the first check made while bathing.
		/// </summary>
		Skip,		// チェック終了
		Good,		// グッド
		Bad,		// バッド
		Happy,		// ハッピー脱出
		Angry,		// アングリー脱出
	}

	// 表示方向
	public enum eDir
	{
		Right,	// 右
		Left,	// 左
	}

	public enum eBathing
	{
		Normal,	// ノーマル
		Good,	// Good
		Hot,	// Hot
		Cold,	// Cold
	}

	public enum eMode
	{
		Jump,				// ジャンプ中

		Bathing,				// お風呂に入っている時

		JumpOutGood,			// ジャンプ脱出
		JumpOutBad,				// ジャンプ脱出

		None = -1,				// なし
	};

	public int cellNo { get { return m_CellNo; } }		// セル番号
	public eCharaLabel label { get { return m_State.m_Label;  } }		// キャララベル

	/// <summary>
	/// Holds the label, humor and good count; Create builds a new one, while CreateFromSaveData
	/// takes the object stored in the save data.
	/// </summary>
	private CharaState m_State;								// ステート
	private eMode m_Mode = eMode.None;						// モード
	private eBathing m_SubMode;								// お風呂に入っている時のサブモード
	/// <summary>
	/// Set to 0 by ChangeMode; the external jump and exit handlers advance it through modeStep.
	/// </summary>
	private int m_ModeStep;									// モードの進行カウンタ
	private bool m_isCreate;								// 作成済みフラグ
	private tk2dSprite m_PictSprite;						// 表示に使っているtk2dSpriteの参照
	private ePict m_Pict = ePict.None;						// 現在の表示
	/// <summary>
	/// Zeroed by ChangeMode and advanced by deltaTime at the end of each Update; it drives the
	/// happy rise and every shake and sway cycle.
	/// </summary>
	private float m_Timer;									// 任意のタイマー
	private Vector3 m_BasePos;								// キャラクターの「基本」座標（ジャンプ中や、お風呂で固定揺れを行う時の揺れの中心）
	private Vector3 m_TargetPos;								// ジャンプ中の着地位置、お風呂入浴中の揺れ中心
	private Vector3 m_JumpOutPos;							// ジャンプ脱出の基点位置
	public Vector3 m_TargetOfs;								// お風呂に入る時の個別オフセット
	private float m_JumpTopY = 5f;							// ジャンプの「頂点」のローカル座標Y
	/// <summary>
	/// Set by TranslateExec once the happy rise ends; isDestroy lets other code read and clear it.
	/// </summary>
	private bool m_isDestroy;								// 次の破棄フレームでの破棄を行うか（破棄の前に、窯での停止を行わないといけないため）
	/// <summary>
	/// Counts only checks made while bathing, because TempCheck returns before counting in other
	/// modes; it is never reset.
	/// </summary>
	private int m_TempCheckCount;							// 温度チェック回数（お風呂に入った時は温度判定を行わない為）
	/// <summary>
	/// Max means no balloon has been made yet. The value is kept after ChangeMode destroys the
	/// balloon.
	/// </summary>
	private eEffectLabel m_BalloonType = eEffectLabel.Max;		// 吹き出しのタイプ（怒り吹き出しの時のみ機能）
	private GameObject m_Balloon;							// 吹き出しの参照
	private int m_CellNo;									// セル番号
	private bool m_CreateFromSaveData;						// セーブデータから作られたか
	private float m_StartTempTimer;							// 温度がいい感じのタイマー
	private GameObject m_HappyEff;							// ハッピーエフェクトの参照
	private bool m_GenJumpEff;								// ジャンプ演出の生成済みフラグ
	private eCharaLabel m_MasterCharaLabel = eCharaLabel.Max;	// お世話対象キャラクター
	/// <summary>
	/// Grows while the temperature is good and drops to 0 whenever it is not; its whole seconds
	/// select the Kid's animation phase.
	/// </summary>
	private float m_BathingGoodTimer;					// 温度適性内時間計測タイマー

	private bool m_isAttendantMode;							// お世話モードかフラグ
	private bool m_isAttendantForceAngry;					// お世話モードの道連れ退出か

	private GameObject m_JumpEff;							// ジャンプ時の特別エフェクトの参照
	
	// キャララベルと表示状態から、キャラ表示スプライト名を作成
	// Label	: キャララベル
	// Pict		: 表示状態
	public static string GetCharaSperiteName( eCharaLabel Label, ePict Pict )
	{
		CharaData data = CharaDataTbl.GetData( (int)Label );

		// The head comes from the character data's PictType and the suffix from the ePict value.
		// For example, PictType 2 with Hot (5) gives "Chara003_Sumou_Hot".
		return s_PictSpriteNameHead[ (int)data.PictType ] + s_PictSpriteName[ (int)Pict ];
	}
	// 吹き出しを作成
	void CreateBallon( eEffectLabel Label )
	{
		// Keeps at most one balloon: the previous one is destroyed before the new one is made.
		Util.SafeDestroy( ref m_Balloon );

		m_Balloon = EffectMgr.GetInstance().CreateChild( Label, this.gameObject, new Vector3( 0.57f, 2.1f, 0.1f ) );
		m_BalloonType = Label;

		// Non-angry balloons get a 1 second EffectTimer. The angry balloon has none, so it stays
		// and BathingExec hides or shows it as the temperature changes.
		if( Label != eEffectLabel.BallonAngry )
		{
			EffectTimer et = m_Balloon.AddComponent< EffectTimer >();
			et.SetLifeTime( 1f, false );
		}
	}
	// スプライトのピクチャー（表示）変更
	public bool ChangePict( ePict Pict )
	{
		// 同じ場合は処理を行わない
		if( m_Pict == Pict )
		{
			return( false );
		}

		// The sprite id is looked up by name on every real change. The true result lets
		// BathingExec react only on the frame a picture is first entered.
		m_PictSprite.spriteId = Util.SearchSpriteID( m_PictSprite, GetCharaSperiteName( label, Pict ) );
		m_Pict = Pict;

		return( true );
	}
	// ピクチャー色変更
	public void SetPictColor( Color color )
	{
		m_PictSprite.color = color;
	}
	void Start()
	{
	}
	// 作成
	// Label		:キャララベル
	// TargetOfs	:登場位置のオフセット
	// CellNo		:釜セル番号
	public void Create( eCharaLabel Label, Vector3 TargetOfs, int CellNo )
	{
		m_State = new CharaState();
		m_State.m_Label = Label;
		m_TargetOfs = TargetOfs;
		m_BasePos = transform.position;
		m_TargetPos = bathingBasePos + m_TargetOfs;
		// The exit point mirrors the spawn point across x = 0; for example, a spawn at x 6.5 exits
		// from x -6.5.
		m_JumpOutPos = m_BasePos;
		m_JumpOutPos.x = - m_JumpOutPos.x;
		m_StartTempTimer = 0f;
		m_CellNo = CellNo;

		CharaData data = CharaDataTbl.GetData( (int)label );
		// Humor starts at the character data's BaseHumor; TempCheck moves it by one per check.
		m_State.m_Humor = data.BaseHumor;

		m_PictSprite = gameObject.GetComponentInChildren<tk2dSprite>();

		m_BathingGoodTimer = 0f;	// 温度適性内時間計測タイマー初期化

		// Runs before m_isCreate is set, so Update ignores the object until the jump mode is fully
		// set up.
		ChangeMode( eMode.Jump );

		m_isCreate = true;
	}
	// セーブデータから復帰登場
	public void CreateFromSaveData( CharaSaveData SaveData, int CellNo )
	{
		m_State = SaveData.State;
		// Derives the offset back from the saved position, so BathingPos returns exactly
		// SaveData.Pos.
		m_TargetOfs = SaveData.Pos - bathingBasePos;
		m_BasePos = new Vector3( 6.5f, 1.1f, -8.85f );
		m_TargetPos = SaveData.Pos;
		m_JumpOutPos = m_BasePos;
		m_JumpOutPos.x = - m_JumpOutPos.x;
		m_CellNo = CellNo;

		m_PictSprite = gameObject.GetComponentInChildren<tk2dSprite>();

		// A restored character starts in the bath with no jump. m_CreateFromSaveData makes
		// ChangeMode skip the jump-in sound and the attendant check.
		transform.position = m_TargetPos;
		m_CreateFromSaveData = true;

		ChangeMode( eMode.Bathing );

		m_isCreate = true;
	}
	// スクリーンアスペクトレートに応じたY座標の調整値を取得
	float GetRatioAdj()
	{
		// Worked case: a ratio of 1.55 falls between 1.6 and 1.5 (i = 1), so p = (1.6 - 1.55) /
		// 0.1 = 0.5 and the result is Lerp(5.27, 5.36, 0.5) = 5.315.
		float ratio = (float)Screen.width / (float)Screen.height;

		// Screens at least as wide as 16:9 clamp to the first value.
		if( s_ScreenRatio[ 0 ] <= ratio )
		{
			return( s_SRAdjY[ 0 ] );
		}

		for( int i = 0; i < s_ScreenRatio.Length - 1; i++ )
		{
			if( s_ScreenRatio[ i + 1 ] <= ratio && ratio < s_ScreenRatio[ i ] )
			{
				float p = ( s_ScreenRatio[ i ] - ratio ) / ( s_ScreenRatio[ i ] - s_ScreenRatio[ i + 1 ] );
				return( Mathf.Lerp( s_SRAdjY[ i ], s_SRAdjY[ i + 1 ], p ) );
			}
		}

		// Reached only for screens narrower than 4:3, which clamp to the last value.
		return( s_SRAdjY[ s_ScreenRatio.Length - 1 ] );
	}
	// お風呂に入っている場合の基本座標を取得
	public Vector3 bathingBasePos { get { return( s_BathingBasePos[ (int)label ] ); } }
	// ジャンプ中の基本座標
	public Vector3 basePos { get { return( m_BasePos ); } }
	// お風呂に入っている場合の入る予定（補正済み）座標
	public Vector3 BathingPos
	{
		get
		{
			return( bathingBasePos + m_TargetOfs );
		}
		set
		{
			// Stores only the offset from the label's base, so the getter returns the assigned
			// position.
			m_TargetOfs = value - bathingBasePos;
		}
	}
	// 釜入浴時のオフセット
	public Vector3 TargetOfs { get { return( m_TargetOfs ); } }
	// ジャンプ中のターゲット位置
	public Vector3 targetPos
	{
		get
		{
			return( m_TargetPos );
		}
		set
		{
			m_TargetPos = value;
		}
	}
	// 任意のタイマーを取得
	public float timer
	{
		get
		{
			return( m_Timer );
		}
		set
		{
			m_Timer = value;
		}
	}
	// 強制脱出の判定
	public void ForceHappy()
	{
		// Records a happy result and adds score, then leaves happy. Unlike ForceAngry, it has no
		// mode check.
		PictureBookSaveDataMgr.AddTotalCharacter( label, true );

		CharaMgr.GetInstance().CharaHappyAddScore( this );

		ChangeMode( eMode.JumpOutGood );
	}
	public void ForceAngry( bool AttendantForce )
	{
		// Ignored unless bathing, so a character that is jumping or already leaving is not
		// recorded twice.
		if( m_Mode != eMode.Bathing )
		{
			return;
		}
		// The drag-out flag is set only when the character is in attendant mode and the caller
		// asks for it.
		if( m_isAttendantMode && AttendantForce )
		{
			m_isAttendantForceAngry = true;
		}
		PictureBookSaveDataMgr.AddTotalCharacter( label, false );

		ChangeMode( eMode.JumpOutBad );
	}
	// ハッピー脱出時の上昇移動
	void TranslateExec()
	{
		Vector3 pos = m_TargetPos;
		// Rises linearly from the target y to 8 over one second of m_Timer. For example, a target
		// y of 0.46 at timer 0.5 gives 0.46 + 7.54 × 0.5 = 4.23.
		pos.y = m_TargetPos.y + ( 8f - m_TargetPos.y ) * m_Timer;

		// Past one second the happy effect is destroyed, the destroy flag is set and the object is
		// hidden. The position is not written on that frame.
		if( 1f < m_Timer )
		{
			Util.SafeDestroy( ref m_HappyEff );
			m_isDestroy = true;
			gameObject.SetActive( false );
			return;
		}

		transform.position = pos;
	}
	// 動作モード変更
	public void ChangeMode( eMode Mode )
	{
		// 吹き出し破棄
		Util.SafeDestroy( ref m_Balloon );

		CharaData data = CharaDataTbl.GetData( (int)label );

		// Bathing sway writes a z rotation, so each new mode starts upright.
		transform.eulerAngles = Vector3.zero;		// 姿勢はリセット

		switch( Mode )
		{
			case eMode.Jump:		// ジャンプ中
			{
				CharaJumpExec.ChangeMode( this, data.InType );

				break;
			}
			// お風呂に入っている時
			case eMode.Bathing:
			{
				m_SubMode = eBathing.Normal;
				// Sumo gets two steam effects, the second delayed by 0.5 s.
				if( label == eCharaLabel.SumoWrestler )
				{
					EffectMgr.GetInstance().CreateCharaEffect(
										eEffectLabel.SumoSteam,		// パーティクル
										this,
										new Vector3( 0.97f, 1.27f, 0.33f ),
										EffectChara.eType.Bathing );
					GameObject go
					= EffectMgr.GetInstance().CreateCharaEffect(
										eEffectLabel.SumoSteam,		// パーティクル
										this,
										new Vector3( -0.87f, 2.17f, 0.33f ),
										EffectChara.eType.Bathing );
					EffectDelay.SetEffectDelay( 0.5f, go );

				}
				// 熱し過ぎモードじゃない時の、お世話上司の補正処理
				if( ( m_CreateFromSaveData == false ) && ( GameMgr.feverMode != eGameFeverMode.Fever ) )
				{
					if( data.InType != eCharaInType.FreeFall )	// フリーフォール以外
					{
						GameMain.GetInstance().PlaySE( eGameSE.JumpIn, false );
					}

					// お世話上司チェック
					for( int i = 0; i < data.Skill.Length; i++ )
					{
						SkillData sData = SkillDataTbl.GetData( (int)data.Skill[ i ] );

						for( int j = 0; j < sData.Effect.Length; j++ )
						{
							if( sData.Effect[ j ].Type == eSkillEffectType.Attendant )
							{
								if( 0 < CharaMgr.GetInstance().GetCharacterNum( (eCharaLabel)Mathf.RoundToInt( sData.Effect[ j ].OptValue[ 0 ] ) ) )
								{
									m_isAttendantMode = true;
									m_MasterCharaLabel = (eCharaLabel)Mathf.RoundToInt( sData.Effect[ j ].OptValue[ 0 ] );
								}
							}
						}
					}
				}

				// Runs once at once, so the first bathing frame already has the right picture and
				// position.
				BathingExec();

				break;
			}
			case eMode.JumpOutGood:			// ジャンプ脱出（満足）
			{
				m_JumpOutPos = transform.position;
				// The exit base is the current position with depth fixed at -8.85.
				m_JumpOutPos.z = -8.85f;

				// ハッピー脱出演出
				m_HappyEff = EffectMgr.GetInstance().Create(
								eEffectLabel.Happy,
								Vector3.zero );
				Vector3 effpos = m_HappyEff.transform.position;
				effpos.x = transform.position.x;
				// Depth term worked out: at z = -11.2, (z + 10.3) / -5 = 0.18, so y = adj + 0.396
				// and the scale is 3.8 + 0.756 = 4.556; at z = -10.3 both terms are 0.
				effpos.y = GetRatioAdj()
						 + 2.2f * ( ( transform.position.z + 10.3f ) / -5f );
				effpos.z = transform.position.z;
				float effScale = 3.8f + 4.2f * ( ( transform.position.z + 10.3f ) / -5f );
				m_HappyEff.transform.position = effpos;
				m_HappyEff.transform.localScale = new Vector3( effScale, effScale, effScale );
				EffectMgr.GetInstance().CreateChild(
								eEffectLabel.HappyParticle,
								this.gameObject,
								new Vector3( -0.83f, 0f, 0.2f ) );
				EffectMgr.GetInstance().CreateChild(
								eEffectLabel.HappyParticle,
								this.gameObject,
								new Vector3( 0.46f, -1.3f, 0.2f ) );

				ChangePict( ePict.Happy );
				
				break;
			}
			case eMode.JumpOutBad:			// ジャンプ脱出（怒）
			{
				CharaJumpOutBadExec.ChangeMode( this, data.BadOutType );
				break;
			}
		}

		// These are set after the switch. Handlers called inside it see the previous mode, step
		// and timer, and any step or timer they set is overwritten here.
		m_Mode = Mode;
		m_ModeStep = 0;
		m_Timer = 0f;

	}
	void Update()
	{
		if( m_isCreate == false ) return;

		CharaData data = CharaDataTbl.GetData( (int)label );

		switch( m_Mode )
		{
			case eMode.Jump:		// ジャンプ中
			{
				CharaJumpExec.JumpExec( this, data.InType );
				break;
			}
			// お風呂に入っている時
			case eMode.Bathing:
			{
				BathingExec();

				break;
			}
			case eMode.JumpOutGood:			// ジャンプ脱出（満足）
			{
				TranslateExec();
				break;
			}
			case eMode.JumpOutBad:			// ジャンプ脱出（怒）
			{
				CharaJumpOutBadExec.JumpOutBadExec( this, data.BadOutType );
				break;
			}
		}

		// Scales by depth: 0.7 in front of z -8.89, 1 behind z -11.2, and linear in between. For
		// example, z = -10.045 gives p = 0.5 and s = 0.85.
		if( -8.89f < transform.position.z )
		{
			transform.localScale = new Vector3( 0.7f, 0.7f, 0.7f );
		}
		else if( transform.position.z < -11.2f )
		{
			transform.localScale = new Vector3( 1f, 1f, 1f );
		}
		else
		{
			// The divisor is the span from -8.89 to -11.2.
			float p = ( transform.position.z + 8.89f ) / ( -2.3099995f );
			float s = 0.7f + 0.3f * p;
			transform.localScale = new Vector3( s, s, s );
		}

		// Advanced after the handlers, so the first frame of a new mode sees a timer of 0.
		m_Timer += Time.deltaTime;	// タイマーの更新

	}
	// お風呂での表示（固定揺れ）
	void BathingExec()
	{
		CharaData data = CharaDataTbl.GetData( (int)label );		// データ取得

		float temp = BathTempMgr.temp;		// 温度計の温度

		Vector3 pos = m_TargetPos;	// 座標
		Vector3 eulerAngles = Vector3.zero;	// 回転


		// Good means the temperature lies inside the data's inclusive limits; fever mode counts as
		// good at any temperature.
		if( ( data.TempLowLimit <= temp && temp <= data.TempHighLimit )
			|| ( GameMgr.feverMode == eGameFeverMode.Fever ) )		// グッドの時
		{
			ChangePict( ePict.Good );
			m_SubMode = eBathing.Good;

			m_BathingGoodTimer += Time.deltaTime;

			// The angry balloon is hidden while the temperature is good and shown again in either
			// bad branch.
			if( m_BalloonType == eEffectLabel.BallonAngry )
			{
				m_Balloon.SetActive( false );
			}

			// 子供だけ特別な動き
			if( label == eCharaLabel.Kid )
			{
				// Phases come from whole seconds of good time: 0 to 1 shows Good, 2 to 3 shows
				// Dive with vertical jitter, and 4 shows Broach and plays the splash if genJumpEff
				// is false. From 5 seconds on no case matches, and the Kid gets no sway.
				int cyc = Mathf.FloorToInt( m_BathingGoodTimer );
				switch( cyc )
				{
					case 0:
					case 1:
					{
						genJumpEff = false;
						ChangePict( ePict.Good );
						break;
					}
					case 2:
					case 3:
					{
						// Toggles every 0.1 s; the jitter is 30 / Screen.height units, about 0.028
						// at a height of 1080.
						int flapping = Mathf.FloorToInt( m_Timer / 0.1f ) % 2;
						if( flapping == 0 )
						{
							pos.y += 30f / (float)Screen.height;
						}
						else if( flapping == 1 )
						{
							pos.y -= 30f / (float)Screen.height;
						}
						ChangePict( ePict.Dive );
						break;
					}
					case 4:
					{
						if( genJumpEff == false )
						{
							CharaJumpExec.GenSplashEffect( this );
							GameMain.GetInstance().PlaySE( eGameSE.KidDive, false );
						}

						ChangePict( ePict.Broach );
						break;
					}
				}
			}
			else if( GameMgr.feverMode == eGameFeverMode.Fever )
			{
				// Fever sway is ±10 degrees once per second; the normal sway below is ±5 degrees
				// with a period of about 3.03 s.
				eulerAngles.z = 10f * Mathf.Sin( ( 2f * Mathf.PI ) * ( m_Timer % 1f ) );
			}
			else
			{
				eulerAngles.z = 5f * Mathf.Sin( ( 2f * Mathf.PI ) * ( ( m_Timer * 0.33f ) % 1f ) );
			}
		}
		else	// グッドじゃない
		{
			m_BathingGoodTimer = 0f;
			// Only out-of-range temperatures reach here; at or below the low limit counts as cold,
			// and anything else counts as hot.
			if( temp <= data.TempLowLimit )
			{
				ChangePict( ePict.Cold );
				m_SubMode = eBathing.Cold;
				if( m_BalloonType == eEffectLabel.BallonAngry )
				{
					m_Balloon.SetActive( true );
				}
			}
			else
			{
				// Dragon breath spawns only when ChangePict reports a real change, that is, once
				// per entry into Hot, with x mirrored.
				if( ChangePict( ePict.Hot ) == true )
				{
					if( label == eCharaLabel.Dragon )
					{
						GameObject go
						= EffectMgr.GetInstance().CreateCharaEffect(
											eEffectLabel.DragonBreath,		// パーティクル
											this,
											new Vector3( -1.27f, 1.84f, 0.01f ),
											EffectChara.eType.BathingHot );
						go.transform.localScale = new Vector3( -1f, 1f, 1f );
					}
				}
				m_SubMode = eBathing.Hot;
				if( m_BalloonType == eEffectLabel.BallonAngry )
				{
					m_Balloon.SetActive( true );
				}
			}

			int flapping = Mathf.FloorToInt( m_Timer / 0.1f ) % 2;
			if( flapping == 0 )
			{
				pos.x += 30f / (float)Screen.height;
			}
			else if( flapping == 1 )
			{
				pos.x -= 30f / (float)Screen.height;
			}
		}

		// The position is rebuilt from m_TargetPos each frame, so the jitter never builds up.
		transform.position = pos;	// 座標に反映

		transform.eulerAngles = eulerAngles;	// 回転に反映

	}
	// 温度判定
	public eTempCheck TempCheck()
	{
		// ジャンプのときは判定から抜ける
		if( m_Mode != eMode.Bathing )
		{
			return( eTempCheck.Skip );
		}
		// 初回の温度チェック回数（「上がれ」ボタン押さずに入った時の為）
		if( m_TempCheckCount == 0 )
		{
			m_TempCheckCount++;
			return( eTempCheck.Skip );
		}
		m_TempCheckCount++;

		CharaData data = CharaDataTbl.GetData( (int)label );		// データ取得

		float temp = BathTempMgr.temp;		// 温度計の温度

		eTempCheck result = eTempCheck.Skip;

		// A good check raises humor and good count by one each and shows the good balloon.
		if( ( data.TempLowLimit <= temp && temp <= data.TempHighLimit ) )		// グッド
		{
			result = eTempCheck.Good;
			m_State.m_Humor++;
			m_State.m_GoodCount++;
			CreateBallon( eEffectLabel.BalloonGood );
		}
		else	// バッド
		{
			result = eTempCheck.Bad;
			m_State.m_Humor--;
			// After the decrement, humor of 2 or more, or attendant mode, shows the bad balloon;
			// humor of exactly 1 shows the persistent angry balloon; 0 or less shows none.
			if( 2 <= m_State.m_Humor || m_isAttendantMode )
			{
				CreateBallon( eEffectLabel.BalloonBad );
			}
			else if( m_State.m_Humor == 1 )
			{
				CreateBallon( eEffectLabel.BallonAngry );
			}
		}

		// In attendant mode neither exit is checked, so humor can fall below zero without this
		// method making the character leave.
		if( m_isAttendantMode == false )
		{
			// 「ハッピー」「あんぐり」条件はお世話中は基本的にチェックしない

			// ハッピーになるかのチェック
			if( data.TempGoodNorm <= m_State.m_GoodCount )	// 条件を満たしたら
			{
				result = eTempCheck.Happy;
				ChangeMode( eMode.JumpOutGood );
				CharaMgr.GetInstance().AttendantForceOut( label, true );
			}
			// あんぐりになるかのチェック
			else if( m_State.m_Humor <= 0 )	// キレると世話好きなキャラも道連れにする
			{
				result = eTempCheck.Angry;
				ChangeMode( eMode.JumpOutBad );
			}
		}

		// Records the result only when this check caused an exit; ForceHappy and ForceAngry record
		// their own.
		if( result == eTempCheck.Happy )
		{
			PictureBookSaveDataMgr.AddTotalCharacter( label, true );
		}
		else if( result == eTempCheck.Angry )
		{
			PictureBookSaveDataMgr.AddTotalCharacter( label, false );
		}

		return( result );
	}

	// 破棄フラグ
	public bool isDestroy
	{
		get
		{
			return( m_isDestroy );
		}
		set
		{
			m_isDestroy = value;
		}
	}

	// モード
	public eMode mode
	{
		get
		{
			return( m_Mode );
		}
	}
	// サブモード（バスにつかっているとき）
	public eBathing subMode
	{
		get
		{
			return( m_SubMode );
		}
	}

	// キャラクターステートを取得
	public CharaState state
	{
		get
		{
			return( m_State );
		}
	}

	// ジャンプ演出の「頂点」のローカル座標Yを取得
	public float jumpTopY
	{
		get
		{
			return( m_JumpTopY );
		}
	}

	// ジャンプ中の演出フラグのオンオフ
	public bool genJumpEff
	{
		get
		{
			return( m_GenJumpEff );
		}
		set
		{
			m_GenJumpEff = value;
		}
	}

	// 表情を取得
	public ePict pict
	{
		get
		{
			return( m_Pict );
		}
	}

	// ジャンプ脱出基点座標
	public Vector3 jumpOutPos
	{
		get
		{
			return( m_JumpOutPos );
		}
		set
		{
			m_JumpOutPos = value;
		}
	}

	// モードステップ
	public int modeStep
	{
		get
		{
			return( m_ModeStep );
		}
		set
		{
			m_ModeStep = value;
		}
	}

	// お世話対象キャラクター
	public eCharaLabel masterLabel
	{
		get
		{
			return( m_MasterCharaLabel );
		}
	}

	// お世話中に、道連れで脱出したか
	public bool isAttendantForceAngry
	{
		get
		{
			return( m_isAttendantForceAngry );
		}
	}

	// ジャンプ時の特別エフェクトの参照
	public GameObject jumpEff
	{
		get
		{
			return( m_JumpEff );
		}
		set
		{
			m_JumpEff = value;
		}
	}

	// 行の場合HUmor回復処理
	public void RecoverHumor()
	{
		CharaData data = CharaDataTbl.GetData( (int)label );

		// Only raises humor back to BaseHumor; a higher humor is kept.
		if( m_State.m_Humor < data.BaseHumor )
		{
			m_State.m_Humor = data.BaseHumor;
		}
	}
	// 釜に入ってからのタイマーがある場合、それを参照し釜に入っていいかどうか確認
	public bool BathingStartCheck()
	{
		// Stays true when the character has no StartTempCheck skill effect.
		bool bRet = true;

		CharaData data = CharaDataTbl.GetData( (int)label );		// データ取得

		float temp = BathTempMgr.temp;		// 温度計の温度

		for( int i = 0; i < data.Skill.Length; i++ )
		{
			SkillData sData = SkillDataTbl.GetData( (int)data.Skill[ i ] );

			for( int j = 0; j < sData.Effect.Length; j++ )
			{
				if( sData.Effect[ j ].Type == eSkillEffectType.StartTempCheck )
				{
					bRet = false;

					// Time.deltaTime is added once per call, so this measures seconds only if
					// called once per frame. For example, with OptValue 40, 42 and 2, the result
					// turns true after 2 s in range, and leaving the range resets the wait.
					if( sData.Effect[ j ].OptValue[ 0 ] <= temp && temp <= sData.Effect[ j ].OptValue[ 1 ] )
					{
						m_StartTempTimer += Time.deltaTime;

						if( sData.Effect[ j ].OptValue[ 2 ] <= m_StartTempTimer )
						{
							bRet = true;
						}
					}
					else
					{
						// All StartTempCheck effects share one timer, and each later effect
						// overwrites the result of earlier ones.
						m_StartTempTimer = 0f;
					}
				}
			}
		}

		return( bRet );
	}
}
