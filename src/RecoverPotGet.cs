/*
 * Grants recover pots and shows a popup that counts the player's total up to the new value. Update
 * runs a four-step cycle driven by m_Mode. In Wait, WaitExec checks the award conditions. Create
 * then spawns the popup, adds the pots to GameMgr.recoverPotNum, saves and starts the intro
 * animation. InAnim waits for that animation to end. Counter animates the displayed number and
 * then starts the exit animation. OutAnim destroys the popup and returns to Wait, so only one
 * popup exists at a time.
 */
using UnityEngine;

public class RecoverPotGet : EBSingleton<RecoverPotGet>
{
	public RecoverPotGet() {}

	public enum eMode
	{
		Wait,
		InAnim,
		Counter,
		OutAnim,
	};

	public enum eType
	{
		Login,
		AppReview,
		Norm,
		Noren,
	};

	public GameObject UIPrefab;

	eMode m_Mode = eMode.Wait;
	public eMode mode
	{
		get { return m_Mode; }
	}

	GameObject m_UIObj;
	int m_StartNum;
	int m_DispNum;
	float m_Timer;
	float m_CountTimer;
	float m_AnimTimer;

	/// <summary>
	/// Shows the pre-award total first, then records m_StartNum and adds Num, so CounterExec can
	/// count from the old total to the new one.
	/// </summary>
	void Create( eType Type, int Num )
	{
		m_UIObj = Instantiate( UIPrefab )as GameObject;
		m_UIObj.transform.parent = transform;
		if( Application.loadedLevelName == "Title" )
		{
			m_UIObj.transform.position = new Vector3( 0.0f, -0.58f, -12.5f );
		}
		else
		{
			m_UIObj.transform.position = new Vector3( 0.0f, 0.0f, -12.5f );
		}

		SetNum( GameMgr.recoverPotNum );

		if( AllText.isJP )
		{
			tk2dSprite LogoSpr = Util.FindChild( m_UIObj, "Tirashi_Logo" ).GetComponent<tk2dSprite>();
			switch( Type )
			{
			case eType.Login:
				LogoSpr.spriteId = Util.SearchSpriteID( LogoSpr, "Game_Tirashi_Label01" );
				break;
			case eType.AppReview:
				LogoSpr.spriteId = Util.SearchSpriteID( LogoSpr, "Game_Tirashi_Label02" );
				break;
			case eType.Norm:
				LogoSpr.spriteId = Util.SearchSpriteID( LogoSpr, "Game_Tirashi_Label03" );
				break;
			case eType.Noren:
				LogoSpr.spriteId = Util.SearchSpriteID( LogoSpr, "Game_Tirashi_Label04" );
				break;
			}
		}
		else
		{
			GameCommonObject.SetEnSprite( Util.FindChild( m_UIObj, "Tirashi_Label" ),
					GameCommonObject.eEnUIType.Common, "En_Game_Tirashi01" );
			GameCommonObject.SetEnSprite( Util.FindChild( m_UIObj, "Tirashi_Shojisuu" ),
					GameCommonObject.eEnUIType.Common, "En_Game_Tirashi02" );
			switch( Type )
			{
			case eType.Login:
				GameCommonObject.SetEnSprite( Util.FindChild( m_UIObj, "Tirashi_Logo" ),
										GameCommonObject.eEnUIType.Common, "En_Game_Tirashi_Label01" );
				break;
			case eType.AppReview:
				GameCommonObject.SetEnSprite( Util.FindChild( m_UIObj, "Tirashi_Logo" ),
										GameCommonObject.eEnUIType.Common, "En_Game_Tirashi_Label02" );
				break;
			case eType.Norm:
				GameCommonObject.SetEnSprite( Util.FindChild( m_UIObj, "Tirashi_Logo" ),
										GameCommonObject.eEnUIType.Common, "En_Game_Tirashi_Label03" );
				break;
			case eType.Noren:
				GameCommonObject.SetEnSprite( Util.FindChild( m_UIObj, "Tirashi_Logo" ),
										GameCommonObject.eEnUIType.Common, "En_Game_Tirashi_Label04" );
				break;
			}
		}

		m_UIObj.animation.Play( "TirashiGet" );

		m_StartNum = GameMgr.recoverPotNum;
		GameMgr.recoverPotNum += Num;

		// The save happens right after the increment, so the new total is stored before the popup
		// animation plays.
		SaveMgr.Save( Application.loadedLevelName == "Title" );

		GameCommonObject.PlaySE( eGameSE.GetPot );

		m_Mode = eMode.InAnim;
		m_AnimTimer = 0.0f;
	}

	/// <summary>
	/// The four digit objects are passed from Score_05 down to Score_01. Score_02 is shown only
	/// when Score_01 ends up active after CommonSetNum.
	/// </summary>
	void SetNum( int Num )
	{
		GameObject[] NumObj = new GameObject[]
		{
			Util.FindChild( m_UIObj, "Score_05" ),
			Util.FindChild( m_UIObj, "Score_04" ),
			Util.FindChild( m_UIObj, "Score_03" ),
			Util.FindChild( m_UIObj, "Score_01" ),
		};

		Util.CommonSetNum( NumObj, "Game_ScoreNo", NumObj.Length, Num );
		Util.FindChild( m_UIObj, "Score_02" ).SetActive( NumObj[3].activeInHierarchy );

		m_DispNum = Num;
	}

	void Update()
	{
		switch( m_Mode )
		{
		case eMode.Wait:		WaitExec();		break;
		case eMode.InAnim:		InAnimExec();	break;
		case eMode.Counter:		CounterExec();	break;
		case eMode.OutAnim:		OutAnimExec();	break;
		}
	}

	/// <summary>
	/// Each call grants at most one award, because every Create is followed by a return or the end
	/// of the branch. Waiting for the fade resets m_Timer, as does waiting for the right scene
	/// mode. Create does not clear m_Timer, so after a popup closes, the next pending award can
	/// start without the half-second delay.
	/// </summary>
	void WaitExec()
	{
		if( !EBSingleton<CommonUIFader>.GetInstance().isFadeEnd )
		{
			m_Timer = 0.0f;
			return;
		}

		if( m_Timer < 0.5f )
		{
			m_Timer += Time.deltaTime;
			return;
		}

		if( Application.loadedLevelName == "GameMain" )
		{
			if( EBSingleton<GameMain>.GetInstance().mode != GameMain.eMode.GameMain )
			{
				m_Timer = 0.0f;
				return;
			}
			// The login award is granted once per calendar date, and it is skipped entirely while
			// a save-time error is flagged.
			if( !GameMgr.isSaveTimeError )
			{
				if( GameMgr.lastLoginTime.Date != System.DateTime.Now.Date )
				{
					GameMgr.lastLoginTime = System.DateTime.Now;
					Create( eType.Login, 1 );
					return;
				}
			}
			// Characters are checked in index order. LastPotNum rises by one per award, so a large
			// happy total pays out over several popups. For example, with Norm 100 and LastPotNum
			// 2, the next pot needs a TotalHappy of at least 300.
			for( int CharaNo=0; CharaNo<(int)eCharaLabel.Max; CharaNo++ )
			{
				CharaData MasterData = CharaDataTbl.GetData( CharaNo );
				PictureBookData SaveData = PictureBookSaveDataMgr.GetData( (eCharaLabel)CharaNo );
				if( (SaveData.m_LastPotNum+1)*MasterData.Norm <= SaveData.m_TotalHappy )
				{
					PictureBookSaveDataMgr.AddLastPotNum( (eCharaLabel)CharaNo );
					Create( eType.Norm, 1 );
					return;
				}
			}
			if( GameMgr.reviewStep == 1 )
			{
				GameMgr.reviewStep = 2;
				Create( eType.AppReview, 3 );
			}
		}
		else if( Application.loadedLevelName == "Title" )
		{
			if( EBSingleton<TitleMain>.GetInstance().mode != TitleMain.eMode.Title )
			{
				m_Timer = 0.0f;
				return;
			}
			// The division is integer division. A norenPush of 45000 allows up to 2 Noren awards
			// of 10 pots each, one per popup.
			if( TitleMain.norenPotNum < TitleMain.norenPush/20000 )
			{
				TitleMain.norenPotNum ++;
				Create( eType.Noren, 10 );
			}
		}
	}

	void InAnimExec()
	{
		if( !m_UIObj.animation.isPlaying )
		{
			m_Mode = eMode.Counter;
		}
		m_AnimTimer += Time.deltaTime;
	}

	/// <summary>
	/// m_AnimTimer carries over from InAnim, and t is that time minus 0.5, clamped to the range 0
	/// to 1. For example, counting from 5 to 8 with t = 0.5 displays 5 + floor(1.5) = 6. At t &gt;=
	/// 1 the display is forced to the exact total. The exit starts once m_AnimTimer reaches 2.625.
	/// </summary>
	void CounterExec()
	{
		float t = m_AnimTimer-0.5f;
		t = Util.ReturnBig( 0.0f, t );
		t = Util.ReturnSmall( 1.0f, t );

		int DispNum = m_StartNum
						+Mathf.FloorToInt( (GameMgr.recoverPotNum-m_StartNum)*t );
		if( 1.0f <= t )
		{
			DispNum = GameMgr.recoverPotNum;
		}
		SetNum( DispNum );
		m_AnimTimer+= Time.deltaTime;
		if( m_AnimTimer < 3.5f-0.875f )
		{
			return;
		}
		m_UIObj.animation.Play( "TirashiOff" );
		m_Mode = eMode.OutAnim;
	}

	/// <summary>
	/// Waits for TirashiOff to finish before destroying the popup and re-enabling award checks.
	/// </summary>
	void OutAnimExec()
	{
		if( m_UIObj.animation.isPlaying )
		{
			return;
		}
		Util.SafeDestroy( ref m_UIObj );
		m_Mode = eMode.Wait;
	}
}
