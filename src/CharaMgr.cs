/*
 * Spawns, tracks and removes bath guests, and runs the per-frame loop that decides when guests
 * appear, how the enjoyment rhythm drains and recovers, and how guests react to the water
 * temperature. UpdateExec drives this each frame in a fixed order: GenCheck (which hands off to
 * GenCheckFever during fever), PlayRhythmExec, TempCheck, then DestroyCheck. Guests live in
 * m_CharaList, and each one occupies a cell of a 4×6 grid. Per-cell counts in m_CellNum steer
 * placement: every path that adds a guest increments its cell, and every path that removes one
 * decrements it. InitInstance restores rhythm, guest totals, pop-table ids and bathing guests from
 * SaveMgr.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// キャラクターマネージャー
/// </summary>
public class CharaMgr : EBSingleton<CharaMgr>
{
    #region 定数・列挙

	/// <summary>
	/// The placement grid is 4 columns by 6 rows, and a cell number is column + row*4, so column 2
	/// row 3 is 14. Rows 0 and 5 are used only by ForceSmall and ForceBig guests. Normal guests use
	/// rows 1 to 4.
	/// </summary>
	private const int c_CellSizeX = 4;
	private const int c_CellSizeY = 6;
	/// <summary>
	/// Selects which rows GetNextCellNo may pick from for a new guest.
	/// </summary>
	private enum eNextCellType
	{
		Normal,
		ForceBig,
		ForceSmall,
	}

    #endregion

    #region 変数

    /// <summary>
    /// This is the full rhythm value. Active play removes one point per second, so a full bar lasts
    /// a little over 120 seconds of play.
    /// </summary>
    public static float PlayRhythmMax = 120;

	public Camera m_MainCamera = null;
	public GameObject ScoreDispPrefab = null;

	/// <summary>
	/// Counts the guests currently in m_CharaList. m_CharaNumTotal counts every guest spawned and
	/// is restored from the save, while LoadSaveData raises only this current count.
	/// </summary>
	private	int	m_CharaNumNow;
	private int m_CharaNumTotal;

	private	ArrayList	m_CharaList = null;

	private	float		m_GenTimer = 0;
	private float		m_TempTimer = 0;

	private float		m_PlayRhythm = PlayRhythmMax;
	private float		m_RhythmTimer = 0;
	/// <summary>
	/// Counts seconds of play since the last reset; GenCheck turns it into the size of the next
	/// wave.
	/// </summary>
	private	float		m_OpenElapseCount = 0;
	/// <summary>
	/// Timestamp of the last rhythm change. PlayRhythmExec measures offline recovery from it after
	/// game over.
	/// </summary>
	private System.DateTime m_LastRhythChange;

	/// <summary>
	/// Set by SetFevarMode and cleared by UpdateExec once fever mode ends. GenCheckFever spawns
	/// guests only while it is set.
	/// </summary>
	private bool		m_FevarStart = false;

	/// <summary>
	/// Holds the current pop table id for each lottery level. Each entry starts at -1, so GetNextID
	/// receives -1 before that level's first wave. The whole array is replaced by the saved one
	/// when a save exists.
	/// </summary>
	private int[]		m_CharaPopTblID = null;

	/// <summary>
	/// Number of guests per grid cell, indexed [column][row].
	/// </summary>
	private	int[][]		m_CellNum = null;
	/// <summary>
	/// Size of the last normal wave spawned by GenCheck.
	/// </summary>
	private int		m_GuestGenNum;

	#endregion

	#region	プロパティ

	public int charaNumNow
	{ get{ return m_CharaNumNow; } }

	public int charaNumTotal
	{
		get { return m_CharaNumTotal; }
		set { m_CharaNumTotal = value; }
	}

	public float tempTimer
	{ get{ return m_TempTimer; } }

	/// <summary>
	/// Seconds needed to recover one rhythm point while away. Each bath level subtracts BathLVBonus
	/// from 60.
	/// </summary>
	public float recoverBaseTimer
	{
		get
		{
			return 60.0f - EquipmentMgr.bathLV * GameValueDefine.BathLVBonus;
		}
	}

	public int playRhythmRecoverWait
	{
		get
		{
			// Missing points times seconds per point gives seconds, and dividing by 60 gives
			// minutes, rounded. For example, rhythm 90 at 60 seconds per point gives 30.
			return Mathf.RoundToInt(((PlayRhythmMax - m_PlayRhythm) * recoverBaseTimer) / 60.0f);
		}
	}

	public float openElapseCount
	{
		get{ return m_OpenElapseCount; }
	}

	#endregion

	#region	バスチェンジとかでキャラのプレハブの取得に使ってください
	public Object GetCharaPrefab( int CharaNo )
	{
		// Pads the number to two digits: 7 loads Chara/CharaPict07, and 12 loads
		// Chara/CharaPict12.
		if( CharaNo < 10 )
		{
			return Resources.Load("Chara/CharaPict0"+CharaNo);
		}
		else
		{
			return Resources.Load("Chara/CharaPict"+CharaNo);
		}
	}
	#endregion

	#region オーバーライド

    /// <summary>
    /// Instance初期化
    /// </summary>
    protected override void InitInstance()
    {
		m_CharaList = new ArrayList();
		m_LastRhythChange = System.DateTime.Now;

		// Every cell starts at zero. LoadSaveData below raises the counts for restored guests, so
		// the grid must exist before it runs.
		m_CellNum = new int[c_CellSizeX][];
		//配置カウンタ初期化
		for( int i = 0 ; i < c_CellSizeX ; i++ )
		{
			m_CellNum[i] = new int[c_CellSizeY];

			for( int j = 0 ; j < c_CellSizeY ; j++ )
			{
				m_CellNum[i][j] = 0;
			}
		}

		//レアテーブルID保管
		m_CharaPopTblID = new int[ EquipmentMgr.equipLevelMax ];
		for( int i = 0 ; i < m_CharaPopTblID.Length ; i++ )
		{
			m_CharaPopTblID[i] = -1;
		}

		//セーブデータがあったので
		if( SaveMgr.saveData != null )
		{
			m_PlayRhythm		= SaveMgr.saveData.PlayRhythm;
			m_LastRhythChange	= SaveMgr.saveData.LastRhythChange;
			m_CharaNumTotal		= SaveMgr.saveData.TotalGuest;
			m_CharaPopTblID		= SaveMgr.saveData.PopTblID;
			// OpenElapseCount is read only from saves of version 13 or later, so older saves keep
			// it at 0. A save taken during game over also restarts it at 0.
			if( 13 <= SaveMgr.saveData.Version )
			{
				//ゲームオーバー状態のまま復旧した
				if( SaveMgr.saveData.IsGameOver )
				{
					m_OpenElapseCount = 0;
				}
				else
				{
					m_OpenElapseCount = SaveMgr.saveData.OpenElapseCount;
				}
			}
			
			// Restored last, because it increments cell counts and appends to m_CharaList, both
			// created above.
			LoadSaveData(SaveMgr.saveData.CharaSave);
		}
    }

	#endregion

	#region 関数
	
    public float playRhythm
    {
        get { return m_PlayRhythm; }
    }

    public System.DateTime lastRhythChange
    {
        get { return m_LastRhythChange; }
    }

	public int[]	charaPopTblID
	{
		get { return m_CharaPopTblID; }
	}

	//生成したお客さんの人数を返す
	public int genGuestNum
	{
		get { return m_GuestGenNum; }
	}

	//----------------------------------------------------
	//生成バスの場所を決めて返す
	//----------------------------------------------------
	private	int	GetNextCellNo( eNextCellType Type )
	{
		int x,y;
		bool Dice;

		// Normal rerolls a random cell in rows 1 to 4 until no other cell in those rows holds
		// fewer guests, so it returns one of the least occupied cells, with ties broken at random.
		// For example, if every cell holds 1 except column 2 row 3 holding 0, only that cell ends
		// the loop.
		if( Type == eNextCellType.Normal )
		{
			//入浴人数最少のマスを決める
			do
			{
				Dice  = false;
				x = Random.Range( 0, c_CellSizeX );//0～3
				y = Random.Range( 1, c_CellSizeY-1 );//1～4

				for( int i = 0 ; i < c_CellSizeX ; i++ )
				{
					for( int j = 1 ; j < c_CellSizeY-1 ; j++ )
					{
						if( i == x && j == y )
						{
							continue;
						}
						if( m_CellNum[i][j] < m_CellNum[x][y] )
						{
							Dice = true;
						}
					}
				}
			} while( Dice );
		}
		else
		{
			//大柄な人だけ
			if( Type == eNextCellType.ForceBig )
			{
				// ForceBig uses row 5 and ForceSmall uses row 0. The column is then rerolled the
				// same way until it is among the least filled in that row.
				y = c_CellSizeY-1;
			}
			else//小さい男の子だけ
			{
				y = 0;
			}
			do
			{
				Dice  = false;
				x = Random.Range( 0, c_CellSizeX );//0～3
				for( int i = 0 ; i < c_CellSizeX ; i++ )
				{
					if( i == x )
					{
						continue;
					}
					if( m_CellNum[i][y] < m_CellNum[x][y] )
					{
						Dice = true;
					}
				}
			} while( Dice );
		}
		// For example, column 1 in row 5 gives 21.
		return x+y*c_CellSizeX;
	}
	
	//----------------------------------------------------
	//キャラ生成
	//----------------------------------------------------
	public void CreateCharacter( eCharaLabel Label )
	{
		// Builds an empty parent under this manager that carries the Chara component. The guest
		// prefab becomes its child at zero local offset, so the prefab's own scale is used
		// unchanged.
		GameObject charaObj = new GameObject();

		charaObj.name = "Chara";
		charaObj.AddComponent<Chara>();

		//親を設定
		charaObj.transform.parent = transform;

		CharaData charData = DataTblBase<CharaData>.GetData((int)Label);
		GameObject Obj = Instantiate( GetCharaPrefab((int)charData.PictType) ) as GameObject;

		//なのでプレハブは等倍で設定のこと
		Obj.transform.parent = charaObj.transform;
		//浮き上がらないようにな
		Obj.transform.localPosition = Vector3.zero;

		Chara chara = charaObj.GetComponent<Chara>();
		// Sets a starting position before Create is handed the bath position computed below.
		chara.transform.position = new Vector3( 6.5f, 1.1f, -8.85f );

		eNextCellType Type = eNextCellType.Normal;
		// Sumo wrestlers and dragons are placed only in row 5, and Sukunahikona only in row 0.
		switch( Label )
		{
		case eCharaLabel.SumoWrestler:
		case eCharaLabel.Dragon:
			Type = eNextCellType.ForceBig;
			break;
		case eCharaLabel.Sukunahikona:
			Type = eNextCellType.ForceSmall;
			break;
		default:
			//通常品
			break;
		}

		// Column c gives x between -4+2c and -2+2c. For example, cell 9 is column 1, so x falls
		// between -2 and 0.
		int no = GetNextCellNo(Type);

		//y 0～5 でマス決定
		float x = -4 + (no % c_CellSizeX)*2 + 2 * Random.value;

		float z = 0;
		// Row 0 gives z from 0 to 0.3, and row 5 gives z from -4 to -4.5. Rows 1 to 4 use the band
		// between -(row-1) and -row, so cell 9, in row 2, gets z between -1 and -2.
		int notemp = ( no / c_CellSizeX );
		if( notemp == 0 )
		{
			z = Random.Range( 0, 0.3f );
		}
		else if( notemp == c_CellSizeY-1 )
		{
			z = -4-0.5f*Random.value;
		}
		else
		{
			z = -Random.Range(1f*(notemp-1),1f*notemp);
		}
		chara.Create(Label,new Vector3(x,0,z),no);

		// DestroyCheck and SetFevarMode undo this same cell count when the guest leaves.
		m_CellNum[no%c_CellSizeX][no/c_CellSizeX]++;
		m_CharaNumNow++;
		m_CharaNumTotal++;

		m_CharaList.Add(chara);
	}

	//----------------------------------------------------
	//キャラ破棄
	//----------------------------------------------------
	private void DestroyCheck()
	{
		// Walks backward so that RemoveAt does not shift entries not yet visited. Each guest
		// flagged isDestroy frees its cell, is destroyed and drops out of the current count.
		for( int i = m_CharaList.Count-1 ; 0 <= i ; i-- )
		{
			Chara DestChara = (Chara)m_CharaList[i];

			if( DestChara.isDestroy )
			{
				m_CellNum[DestChara.cellNo%c_CellSizeX][DestChara.cellNo/c_CellSizeX]--;

				Destroy( DestChara.gameObject );
				DestChara = null;
				m_CharaList.RemoveAt(i);

				m_CharaNumNow--;
			}
		}
	}

	//----------------------------------------------------
	//更新処理
	//----------------------------------------------------
	public void	UpdateExec()
	{
		// Nothing runs until the screen fade ends. Removal comes last, so guests flagged during
		// this frame's checks leave in the same frame.
		if (!EBSingleton<CommonUIFader>.GetInstance().isFadeEnd)
		{
			return;
		}

		//フィーバー中だったけど終了したら
		if( GameMgr.feverMode != eGameFeverMode.Fever )
		{
			//進行時は
			m_FevarStart = false;
		}

		//生成しても良いかーどうかー
		GenCheck();

        //１（リズム）以上溜まったかチェック＆エンメもチェック
		PlayRhythmExec();

		//温度適合チェック
		TempCheck();

		//破棄チェック
		DestroyCheck();
	}

	//----------------------------------------------------
	//生成チェック
	//----------------------------------------------------
	private void GenCheck()
	{
		//フィーバー中だったら別処理へ
		if( GameMgr.feverMode == eGameFeverMode.Fever )
		{
			// Fever uses its own spawner and skips every check below.
			GenCheckFever();
			return;
		}

		if (GameMgr.isWaitMapChange)
		{
			return;
		}

		//マップのエンメリズムチェンジが終わるまでは生成しない
		if( !EBSingleton<MapMgr>.GetInstance().changedFeverMode )
		{
			return;
		}

		//チュートリアル中は生成しない
		if( 0.0f < GameMgr.firstTutorialTimer )
		{
			return;
		}

		//お客さんが居ない → 経過時間で少しずつ出してくことになった
		m_GenTimer += Time.deltaTime;
		// A new wave starts only when no guest is present and rhythm is above zero, so guests
		// arrive in waves.
		if( charaNumNow <= 0 &&
			0 < playRhythm )
		{
			// The wave grows as play time accumulates. With m_OpenElapseCount at 0 it is GuestMax
			// minus 12; at 100 it is GuestMax minus 2. The result is then clamped to between 1 and
			// GuestMax.
			int tempnum = Mathf.CeilToInt(GameValueDefine.GuestMax - ( PlayRhythmMax - m_OpenElapseCount ) / 10.0f);
			if( GameValueDefine.GuestMax < tempnum)
			{
				tempnum = GameValueDefine.GuestMax;
			}
			if( tempnum <= 0 )
			{
				tempnum = 1;
			}
			m_GuestGenNum = tempnum;

			int LotLv = EquipmentMgr.LotGuestLevel();
			int PopTblID = SplCharaPopDataTblBase.GetSplLotID(LotLv);
			// A non-negative id from the special table wins. Otherwise this level's regular table
			// is advanced to its next id and used for the whole wave.
			if( 0 <= PopTblID )
			{
				for( int i = 0 ; i < tempnum ; i++ )
				{
					// Each guest of the wave is drawn separately from the same table.
					EBSingleton<CharaMgr>.GetInstance().CreateCharacter( SplCharaPopDataTblBase.LotChara(PopTblID) );
				}
			}
			else
			{
				m_CharaPopTblID[LotLv] = CharaPopDataTblBase.GetNextID( m_CharaPopTblID[LotLv],LotLv );
				for( int i = 0 ; i < tempnum ; i++ )
				{
					EBSingleton<CharaMgr>.GetInstance().CreateCharacter( CharaPopDataTblBase.LotChara(m_CharaPopTblID[LotLv]) );
				}
			}
			//進行回数減らす
			EventMain.eventCounter--;
			//生成音
			EBSingleton<GameMain>.GetInstance().PlaySE( eGameSE.Jump, false );
			m_GenTimer = 0;
		}
	}

	//----------------------------------------------------
	//フィーバー時の生成チェック
	//----------------------------------------------------
	private void GenCheckFever()
	{
		//エンメリズム回復
		m_PlayRhythm = PlayRhythmMax;
		// Rhythm is held full throughout fever. Its timestamp is refreshed unless the save clock
		// is flagged, so offline recovery counts from the end of fever.
		m_RhythmTimer = 0;
		if( !GameMgr.isSaveTimeError )
		{
			m_LastRhythChange = System.DateTime.UtcNow;
		}

		//フィーバー用のお客さん生成
		if( m_FevarStart )
		{
			//フィーバー終了の15秒前には追加されないように
			if( 15.5f < GameMgr.feverTimer )
			{
				// No guests are added while feverTimer is above 15.5.
				return;
			}

			m_GenTimer += Time.deltaTime;

			//出現レートはフィーバーLV依存
			float rate = 0.39f-0.072f*GameMgr.feverLV;
			// Higher fever levels spawn faster. For example, level 2 gives 0.39 - 0.144 = 0.246
			// seconds between guests.
			if( rate < m_GenTimer )
			{
				//お客さんMAXは199まで
				int charmax = GameValueDefine.GuestMax_Fevar;
				// When the cap is reached the timer still resets, so spawning resumes one interval
				// after a guest leaves.
				if( charaNumNow < charmax )
				{
					int LotLv = EquipmentMgr.LotGuestLevel();
					// Fever guests come from pop table 1000 plus the lottery level.
					EBSingleton<CharaMgr>.GetInstance().CreateCharacter( CharaPopDataTblBase.LotChara(1000+LotLv) );
				}
				m_GenTimer = 0;
			}
		}
	}

	//----------------------------------------------------
	//エンジョイメントリズムの回復（ゲームオーバー後、看板娘(スプリィ)のスキルで使用）
	//	isResetElapseCountをfalseにすると経過時間計測をリセットしないので
	//	看板娘フィーバー終了後からは看板娘フィーバーに入る前の経過時間から再開できる
	//----------------------------------------------------
	public void ForceRecoverPlayRhythm( bool isResetElapseCount )
	{
		if( isResetElapseCount )
		{
			m_OpenElapseCount = 0;
		}
		// Rhythm refills and its timestamp moves to now in both cases.
		m_PlayRhythm = PlayRhythmMax;
		m_LastRhythChange = System.DateTime.UtcNow;
	}

	//----------------------------------------------------
    // エンジョイメントリズム関連
	//----------------------------------------------------
    public void PlayRhythmExec(bool isActive = true)
    {
		//フィーバー中だったら別処理へ
		if( GameMgr.feverMode == eGameFeverMode.Fever )
		{
			return;
		}

		if (GameMgr.isWaitMapChange)
		{
			return;
		}

		//チュートリアル中は処理しない
		if( 0.0f < GameMgr.firstTutorialTimer )
		{
			return;
		}

        if (isActive)
        {
            m_RhythmTimer += Time.deltaTime;
            // Each time over a second accumulates, one point of rhythm is spent and one second of
            // play is counted. Rhythm is clamped at 0, but the elapse count keeps rising.
            if (1 < m_RhythmTimer)
            {
				m_OpenElapseCount++;
                m_PlayRhythm--;
                m_RhythmTimer = 0;
				if( !GameMgr.isSaveTimeError )
				{
					m_LastRhythChange = System.DateTime.UtcNow;
				}
                if (m_PlayRhythm < 0)
                {
                    m_PlayRhythm = 0;
                }
            }
        }
        else if( GameMgr.isGameOver )
        {
            m_RhythmTimer = 0;
			m_OpenElapseCount = 0;

            System.TimeSpan ts = System.DateTime.UtcNow - m_LastRhythChange;
			// A tick is 100 ns, so dividing by 10^7 gives whole elapsed seconds, truncated.
			long lastChangeDeltaSec = ts.Ticks / (long)Mathf.Pow(10, 7);

			//経過秒数がマイナスなら増やさないように
			if( !GameMgr.isSaveTimeError )
			{
	            if (m_PlayRhythm < PlayRhythmMax)
	            {
					//丸数えでの誤差はあると思うけど良しとするか
					if( 1.0f < (lastChangeDeltaSec / recoverBaseTimer) )
					{
						float oldRhythm = m_PlayRhythm;
						m_PlayRhythm += lastChangeDeltaSec / recoverBaseTimer;
		                if (PlayRhythmMax <= m_PlayRhythm)
						{
			                m_PlayRhythm = PlayRhythmMax;
							
							GameMgr.canStartEvent = true;
							// Seconds left over after refilling are counted in 30-day blocks, and
							// each full block lowers fever by 50.
							float truelastChangeDeltaSec = lastChangeDeltaSec-(PlayRhythmMax-oldRhythm)*recoverBaseTimer;
							float feberCount = Mathf.FloorToInt(truelastChangeDeltaSec/(60*60*24*30));
							if( 1.0f <= feberCount)
							{
								GameMgr.fever-=50*feberCount;
							}
						}
						// The timestamp moves only when recovery is applied, so shorter gaps keep
						// accumulating until they exceed one point.
						m_LastRhythChange = System.DateTime.UtcNow;
					}
				}
				else
				{
					float oldRhythm = m_PlayRhythm;
					// With rhythm already full, the subtracted term is zero or less, so the whole
					// gap counts toward fever decay. The timestamp moves only when at least one
					// block has been applied.
					float truelastChangeDeltaSec = lastChangeDeltaSec-(PlayRhythmMax-oldRhythm)*recoverBaseTimer;
					float feberCount = Mathf.FloorToInt(truelastChangeDeltaSec/(60*60*24*30));
					if( 1.0f <= feberCount)
					{
						GameMgr.fever-=50*feberCount;
						m_LastRhythChange = System.DateTime.UtcNow;
					}
				}
			}
        }
    }

	//----------------------------------------------------
	//お客さんが浸かっているときの処理
	//----------------------------------------------------
	public void CharaHappyAddScore( Chara chara )
	{
		//お客さんからスコアを取得
		CharaData charData = DataTblBase<CharaData>.GetData((int)chara.label);
        int baseScore = charData.Score;

		//ｽｺｱｺｳｶﾞ設備はLVごとに5％UP
		int plusScore = baseScore+Mathf.CeilToInt(baseScore*GameValueDefine.GimmickLVBonus*EquipmentMgr.gimmickLV);
        GameMgr.score += plusScore;

		//スコアの得たエフェクト出す
		GameObject obj = Instantiate(ScoreDispPrefab) as GameObject;

        Vector3 pos = chara.gameObject.transform.position;
        pos.y += 1.5f;
        // The popup appears 1.5 units above the guest, converted to UI coordinates through
        // m_MainCamera and shown at half scale.
        obj.transform.position = Util.WorldPosToUIPos(m_MainCamera, pos);
        obj.transform.localScale = new Vector3( 0.5f, 0.5f, 0.5f );
        
		ScoreEffect scoreEffect = obj.AddComponent<ScoreEffect>();
		scoreEffect.SetScore( plusScore );
	}

	//----------------------------------------------------
	//温度適合チェック
	//----------------------------------------------------
	private void	TempCheck()
	{
		//お客さん生成前後とフィーバー時は処理を行わない
		if( GameMgr.isWaitMapChange || GameMgr.feverMode == eGameFeverMode.Fever )
		{
			// Clearing the timer makes the first check after a map change or fever wait a full
			// interval.
			m_TempTimer = 0;
			return;
		}

		bool IsIn = false;
		bool IsAll = true;
		m_TempTimer += Time.deltaTime;
		float TempChkMax = GameValueDefine.GuestFeedbackDist;
		if( GameMgr.feverMode == eGameFeverMode.Fever )
		{
			TempChkMax = GameValueDefine.GuestFeedbackDist_Fevar;
		}

		bool Happy=false;
		bool Angry=false;
		bool Good = false;
		bool Bad=false;
		// Runs every GuestFeedbackDist seconds and polls each guest's TempCheck exactly once.
		if( TempChkMax < m_TempTimer )
		{
			for( int i = 0 ; i < m_CharaList.Count ; i++ )
			{
				Chara DestChara = (Chara)m_CharaList[i];

				Chara.eTempCheck TempCheck = DestChara.TempCheck();
                if (TempCheck == Chara.eTempCheck.Happy || TempCheck == Chara.eTempCheck.Good)
                {
					IsIn = true;
					CharaData charData = DataTblBase<CharaData>.GetData((int)DestChara.label);
					if( TempCheck == Chara.eTempCheck.Happy )
					{
						Happy=true;

						//フィーバーボーナスのスキルを持っていたら
						GameMgr.fever += 0.5f;
						// Each Happy guest adds 0.5 fever, plus the first option value of every
						// FeverBonus effect among its skills, and then scores.
						for( int j = 0 ; j < charData.Skill.Length ; j++ )
						{
							if( 0 < (int)charData.Skill[j] )
							{
								SkillData skillData = DataTblBase<SkillData>.GetData((int)charData.Skill[j]);
								for( int k = 0 ; k < skillData.Effect.Length ; k++ )
								{
									if( skillData.Effect[k].Type == eSkillEffectType.FeverBonus )
									{
										GameMgr.fever+=skillData.Effect[k].OptValue[0];
									}
								}
							}
						}

						CharaHappyAddScore( DestChara );
					}
					else
					{
						Good = true;
					}
                }
                if (TempCheck == Chara.eTempCheck.Angry)
                {
                    // Robot anger still counts against the combo but plays no Angry sound.
                    if (DestChara.label != eCharaLabel.Robot)
                    {
                        Angry = true;
                    }
                }
				if( TempCheck == Chara.eTempCheck.Bad )
				{
					Bad = true;
				}
				if( TempCheck != Chara.eTempCheck.Skip )
				{
					IsAll = false;
				}
			}

			//少なくとも１人が条件に合っていたら
			if( IsIn )
			{
				// The combo rises if any guest was Happy or Good. It is reset only when none was,
				// and at least one result was not Skip. With no guests, or only Skip results, it
				// stays unchanged.
				GameMgr.combo++;
			}
			//１人位は条件に合ってなくて、なおかつ全員条件に合ってなかったら
			else if( !IsAll )
			{
				GameMgr.combo = 0;
			}

			//体温適合お客さんがいるならば
			if( Happy )
			{
				// Each sound plays at most once per interval, however many guests share that
				// result.
				EBSingleton<GameMain>.GetInstance().PlaySE( eGameSE.Happy, false );
			}
			//怒ったお客さんがいるならば
			if( Angry )
			{
				EBSingleton<GameMain>.GetInstance().PlaySE( eGameSE.Angry, false );
			}
			//グッドのお客さんがいるならば
			if( Good )
			{
				EBSingleton<GameMain>.GetInstance().PlaySE( eGameSE.Good, false );
			}
			//バッドのお客さんがいるならば
			if( Bad )
			{
				EBSingleton<GameMain>.GetInstance().PlaySE( eGameSE.Bad, false );
			}

			//誰が中にいようが処理が始まった時点でリセット
			m_TempTimer = 0;
		}
	}

	//----------------------------------------------------
	//お客さん全員Happy
	//----------------------------------------------------
	public void	ForceAllHappy()
	{
		for( int i = 0 ; i < m_CharaList.Count ; i++ )
		{
			Chara DestChara = (Chara)m_CharaList[i];

			// Each guest is scored with the same formula as CharaHappyAddScore, but fever and
			// combo are left untouched. The Happy sound plays once even when there are no guests.
			DestChara.ForceHappy();

			CharaData charData = DataTblBase<CharaData>.GetData((int)DestChara.label);
	        int baseScore = charData.Score;

			//ｽｺｱｺｳｶﾞ設備はLVごとに5％UP
			int plusScore = baseScore+Mathf.CeilToInt(baseScore*GameValueDefine.GimmickLVBonus*EquipmentMgr.gimmickLV);

	        GameMgr.score += plusScore;

			GameObject obj = Instantiate(ScoreDispPrefab) as GameObject;

			Vector3 pos = DestChara.gameObject.transform.position;
	        pos.y += 1.5f;
	        obj.transform.position = Util.WorldPosToUIPos(m_MainCamera, pos);
		    obj.transform.localScale = new Vector3( 0.5f, 0.5f, 0.5f );
	        
			ScoreEffect scoreEffect = obj.AddComponent<ScoreEffect>();
			scoreEffect.SetScore( plusScore );
		}

		//お客さん全員幸せだったら
        EBSingleton<GameMain>.GetInstance().PlaySE(eGameSE.Happy, false);
	}

	//----------------------------------------------------
	//同名キャラの数を取得
	//----------------------------------------------------
	public int GetCharaNum( eCharaLabel Label )
	{
		// Returns 0 when no current guest has this label.
		int FindNum = 0;
		for( int i = 0 ; i < m_CharaList.Count ; i++ )
		{
			Chara DestChara = (Chara)m_CharaList[i];

			if( DestChara.label == Label )
			{
				FindNum++;
			}
		}

		return FindNum;
	}

	//----------------------------------------------------
	//フィーバーモードに移行
	//----------------------------------------------------
	public void SetFevarMode()
	{
		m_FevarStart = true;

		//お客さんが居たら
		if( 0 < m_CharaList.Count )
		{
			for( int i = m_CharaList.Count-1 ; 0 <= i ; i-- )
			{
				Chara DestChara = (Chara)m_CharaList[i];

				// Frees each guest's cell so placement starts from an empty grid after fever.
				m_CellNum[DestChara.cellNo%c_CellSizeX][DestChara.cellNo/c_CellSizeX]--;

				Destroy( DestChara.gameObject );
				DestChara = null;
				m_CharaList.RemoveAt(i);
			}
			// Only the current count is cleared; the spawn total is kept.
			m_CharaNumNow = 0;
		}
	}

	//----------------------------------------------------
	//温度変更のスキル効果取得
	//----------------------------------------------------
	public float GetSkillEffectTempSpeed()
	{
		// Sums the first option value of the matching effects across every guest's skills. For
		// example, two bathing guests with StartTempChange values 1 and -0.5 give 0.5.
		float SkillEffect = 0;
		for( int i = 0 ; i < m_CharaList.Count ; i++ )
		{
			Chara DestChara = (Chara)m_CharaList[i];

			//キャラのスキルを取得
			CharaData charData = DataTblBase<CharaData>.GetData((int)DestChara.label);
			for( int j = 0 ; j < charData.Skill.Length ; j++ )
			{
				// Slot labels of 0 or below are skipped.
				if( 0 < (int)charData.Skill[j] )
				{
					SkillData skillData = DataTblBase<SkillData>.GetData((int)charData.Skill[j]);
					for( int k = 0 ; k < skillData.Effect.Length ; k++ )
					{
						//温度変更か？（継続）
						if( skillData.Effect[k].Type == eSkillEffectType.TempChange )
						{
							SkillEffect+=skillData.Effect[k].OptValue[0];
						}

						//お風呂が熱くなったら温度変更
						if( skillData.Effect[k].Type == eSkillEffectType.TempChangeWhenHot )
						{
							// Compares against TempHighLimit, which already includes the equipment
							// and tutorial widening.
							if( charData.TempHighLimit < BathTempMgr.temp )
							{
								SkillEffect+=skillData.Effect[k].OptValue[0];
							}
						}

						//ゲストが中に入ったら温度変更
						if( skillData.Effect[k].Type == eSkillEffectType.StartTempChange )
						{
							if( DestChara.mode == Chara.eMode.Bathing )
							{
								SkillEffect+=skillData.Effect[k].OptValue[0];
							}
						}
					}
				}
			}
		}
		return SkillEffect;
	}

	//----------------------------------------------------
	//セーブ情報の取得
	//----------------------------------------------------
	public CharaSaveData[]	GetSaveData()
	{
		ArrayList DataList = new ArrayList();

		//フィーバー中はセーブしない
		if( GameMgr.feverMode == eGameFeverMode.Fever )
		{
			// Returns an empty array during fever, so no guest is restored from a fever save.
			return (CharaSaveData[])DataList.ToArray(typeof(CharaSaveData));
		}

		//お客さんが居たら
		for( int i = 0 ; i < m_CharaList.Count ; i++ )
		{
			Chara SaveChara = (Chara)m_CharaList[i];

			CharaSaveData TempData;
			// Only guests in Bathing mode are written, with their state, bathing position and
			// cell.
			switch( SaveChara.mode )
			{
			case Chara.eMode.Bathing:	//入浴中なら
				{
					TempData  = new CharaSaveData();

					TempData.State	= SaveChara.state;
					TempData.Pos	= SaveChara.BathingPos;
					TempData.CellNo = SaveChara.cellNo;

					DataList.Add(TempData);
				}
				break;
			default:
				break;
			}
		}
		return (CharaSaveData[])DataList.ToArray(typeof(CharaSaveData));
	}

    //----------------------------------------------------
    //セーブデータの状態に遷移
    //----------------------------------------------------
	public void	LoadSaveData( CharaSaveData[] CSaveData )
	{
		// A null array leaves the current guests unchanged.
		if( CSaveData == null )
		{
			return;
		}

		for( int i = 0 ; i < CSaveData.Length ; i++ )
		{
			GameObject charaObj = new GameObject();

			charaObj.name = "Chara";
			charaObj.AddComponent<Chara>();

			//親を設定
			charaObj.transform.parent = transform;

			CharaData charData = DataTblBase<CharaData>.GetData((int)CSaveData[i].State.m_Label);
			GameObject Obj = Instantiate( GetCharaPrefab((int)charData.PictType) ) as GameObject;

			//なのでプレハブは等倍で設定のこと
			Obj.transform.parent = charaObj.transform;
			//浮き上がらないようにな
			Obj.transform.localPosition = Vector3.zero;

			Chara chara = charaObj.GetComponent<Chara>();

			Vector3 Pos = CSaveData[i].Pos-new Vector3(0,1.04f,-11.2f);
			int no = CSaveData[i].CellNo;
			// The cell number comes from the save, so the grid counts match the cells the guests
			// held when saved.
			chara.CreateFromSaveData( CSaveData[i], no );

			m_CellNum[no%c_CellSizeX][no/c_CellSizeX]++;
			// The total is not raised here, since InitInstance restores it from the save.
			m_CharaNumNow++;

			m_CharaList.Add(chara);
		}
	}

	//----------------------------------------------------
	//同じキャラの数を数える
	//----------------------------------------------------
	public int GetCharacterNum( eCharaLabel Label )
	{
		// Returns 0 when no current guest has this label.
		int retNum = 0;
		for( int i = 0 ; i < this.m_CharaList.Count ; i++ )
		{
			Chara DestChara = (Chara)m_CharaList[i];

			if( DestChara.label == Label )
			{
				retNum++;
			}
		}

		return retNum;
	}

	//----------------------------------------------------
	//親からの連れを強制的に出す
	//----------------------------------------------------
	public void AttendantForceOut( eCharaLabel MasterLabel, bool isHappy )
	{
		for( int i = 0 ; i < m_CharaList.Count ; i++ )
		{
			Chara DestChara = (Chara)m_CharaList[i];

			// Affects every current guest whose masterLabel matches, not just the first.
			if( DestChara.masterLabel == MasterLabel )
			{
				if( isHappy )
				{
					//お客さんを強制的に喜ばせる
					DestChara.ForceHappy();
				}
				else
				{
					//お客さんを強制的に怒らせる
					DestChara.ForceAngry(true);
				}
			}
		}
	}
    #endregion
}
