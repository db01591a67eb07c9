/*
 * Drives a help and settings overlay through a small state machine: Update dispatches on m_Mode to
 * the help, settings or exit handler each frame, and Wait runs nothing. CreateOptionMenu builds
 * the help screen and its current page, CreatePage swaps only the page content and its tab
 * buttons, and CreateSettingUI replaces the whole screen with the settings screen. Each builder
 * starts from InitData, so only one screen's objects, buttons and flicks are live at a time. The
 * handlers poll the CommonUIButton and CommonFlick objects those builders create, so a builder
 * must run before its handler reads them. Volumes and the handle mode are written to SettingData
 * while the settings screen is up and saved when leaving it.
 */
using UnityEngine;

/// <summary>
/// ヘルプメニュー
/// </summary>
public class OptionMenu : EBSingleton<OptionMenu>
{
	/// <summary>
	/// Wait is the idle state that Update ignores; OptionHelp and Tutorial both run UpdateHelp, but
	/// only OptionHelp makes CreatePage add the tab bar and the 0.35 scroll offset.
	/// </summary>
	public enum eMode
	{
		Wait = 0,
		OptionHelp,
		Tutorial,
		Setting,
		Exit,
	}

	/// <summary>
	/// Page values index TutorialPagePrefab, TutorialPagePrefab_EN, both flick-max tables and
	/// s_OptionBtnName, and Max (5) sizes the tab arrays, so each of those needs one entry per page
	/// in this order; tab objects are named "Btn_01" to "Btn_05" from index + 1.
	/// </summary>
	public enum ePage
	{
		First = 0,
		Second = 1,
		Equip = 2,
		PictureBook = 3,
		Shop = 4,
        Max,
	}
	
	/// <summary>
	/// Scroll length per page for the Japanese prefabs: CreatePage uses it as the flick max in
	/// tutorial mode and adds 0.6 in help mode, e.g. Second gives 6.23 + 0.6 = 6.83.
	/// </summary>
	private static float[] s_PageFlickMax = new float[]
	{ 4.55f, 6.23f, 4.16f, 2.1f, 0.7f };

    /// <summary>
    /// Used instead of the Japanese table when AllText.isJP is false; only the Second entry
    /// differs.
    /// </summary>
    private static float[] s_PageFlickMax_EN = new float[]
    { 4.55f, 6.68f, 4.16f, 2.1f, 0.7f };

	/// <summary>
	/// Volume is mapped to slider x as MinX + volume * 1.08, so volume 0 to 1 spans MinX to MaxX.
	/// </summary>
	private static float s_VolumeToSlider	= 1.08f;
	/// <summary>
	/// The bounds fit the scale exactly: 0.73 − (−0.35) = 1.08, which equals s_VolumeToSlider.
	/// </summary>
	private static float s_VolumeMinX		= -0.35f;
	private static float s_VolumeMaxX		= 0.73f;

    /// <summary>
    /// Sprite names for the English tab labels, indexed by page number in ePage order.
    /// </summary>
    private static string[] s_OptionBtnName = { "En_Option_Text_HowTo01", "En_Option_Text_HowTo02", "En_Text_Set", "En_Text_Book", "En_Text_Shop" };

	//================================================================
	// 公開変数
	//================================================================
	/// <summary>メインメニューのPrefab</summary>
	public GameObject OptionUIPrefab;
	/// <summary>設定のPrefab</summary>
	public GameObject SettingUIPrefab;
	/// <summary>チュートリアルのタブPrefab</summary>
	public GameObject[] TutorialPagePrefab;
    public GameObject[] TutorialPagePrefab_EN;
	/// <summary>下部のタブのメニュー</summary>
	public GameObject BottomTabPrefab;

	/// <summary>
	/// Read-only from outside; only the builders and the update handlers change the mode.
	/// </summary>
	public eMode mode
	{
		get
		{
			return m_Mode;
		}
	}

	/// <summary>
	/// Setting this only chooses which page the next CreateOptionMenu builds; it does not rebuild a
	/// page already on screen.
	/// </summary>
	public ePage page
	{
		get
		{
			return m_Page;
		}

		set
		{
			m_Page = value;
		}
	}

	//================================================================
	// プライベート変数
	//================================================================
	/// <summary>現在のモード</summary>
	private eMode m_Mode;
	/// <summary>現在の表示ページ</summary>
	private ePage m_Page;
	/// <summary>メインメニューのObj</summary>
	private GameObject m_MainUIObj;
	/// <summary>ページのObj</summary>
	private GameObject m_PageUIObj;
	/// <summary>設定画面のObj</summary>
	private GameObject m_SettingUIObj;
	/// <summary>TUTORIAL画面のObj</summary>
	private GameObject m_TutorialUIObj;
	/// <summary>下部のTAB画面のObj</summary>
	private GameObject m_BottomTabObj;
	/// <summary>切り替え操作ボタン</summary>
	private CommonUIButton[] m_PageTab;
	/// <summary>下部タブ操作ボタン</summary>
	private CommonUIButton[] m_PageBottomTab;
	/// <summary>終了ボタン</summary>
	private CommonUIButton m_ExitBtn;
	/// <summary>設定ボタン</summary>
	private CommonUIButton m_SettingBtn;
	/// <summary>
	/// Full-screen vertical scroller for the help page; its pos.y is copied to the scroll node each
	/// frame, and it is null on the settings screen.
	/// </summary>
	private CommonFlick m_Flick;
	/// <summary>
	/// The BGM slider's pos.x drives both the knob position in m_BgmBtn and the BGM volume.
	/// </summary>
	private CommonFlick m_BgmVolume;
	private GameObject m_BgmBtn;
	/// <summary>
	/// Same arrangement as the BGM pair, for sound effects.
	/// </summary>
	private CommonFlick m_SeVolume;
	private GameObject m_SeBtn;

	/// <summary>
	/// Scroll node found in the main UI; UpdateHelp moves it to the flick's y and reads its world y
	/// to decide whether the top tabs respond, and uses m_TutorialNull2 instead when this is null.
	/// </summary>
	private GameObject m_TutorialNull;
	private GameObject m_TutorialNull2;
	/// <summary>
	/// One button per HandleInput.eType, wired to the settings screen's "Check0N" objects.
	/// </summary>
	private CommonUIButton[] m_HandleBtn;

	/// <summary>
	/// データ初期化
	/// </summary>
	private void InitData()
	{           
		// Destroys the screen objects and drops the button and flick references, so no handler
		// polls objects left over from a previous screen.
		Util.SafeDestroy( ref m_MainUIObj );
		Util.SafeDestroy( ref m_PageUIObj );
		Util.SafeDestroy( ref m_SettingUIObj );
		Util.SafeDestroy( ref m_TutorialUIObj );

		m_PageTab			= null;
		m_PageBottomTab		= null;
		m_ExitBtn			= null;
		m_SettingBtn		= null;
		m_Flick				= null;
		m_BgmVolume			= null;
		m_BgmBtn			= null;
		m_SeVolume			= null;
		m_SeBtn				= null;
	}
	
	/// <summary>
	/// メインメニュー生成
	/// </summary>
	public void CreateOptionMenu()
	{
		// Clears any previous screen, including the settings screen, before the help screen is
		// built.
		InitData();

		// The mode is set before CreatePage runs, because CreatePage builds the tab bar and uses
		// the help scroll range only when the mode is OptionHelp.
		m_Mode		= eMode.OptionHelp;
		m_MainUIObj = Instantiate(OptionUIPrefab) as GameObject;
		m_MainUIObj.transform.parent = transform; 
		m_MainUIObj.transform.localPosition = Vector3.zero;
		m_TutorialNull = Util.FindChild(m_MainUIObj, "TutorialNull");
		
		GameObject l_btn_obj = Util.FindChild(m_MainUIObj, "Btn_back");
		l_btn_obj.animation.Stop();

		if (!AllText.isJP)
		{
			GameCommonObject.SetEnSprite(Util.FindChild(m_MainUIObj, "Btn_back"), GameCommonObject.eEnUIType.PictureBook, "En_Zukan_Btn_back");
			GameCommonObject.SetEnSprite(Util.FindChild(m_MainUIObj, "Btn_Settei"), GameCommonObject.eEnUIType.Common, "En_Btn_SetteiPush");
		}

		m_ExitBtn	= new CommonUIButton();
		m_ExitBtn.CreateFlashAnim( EBSingleton<CameraMgr>.GetInstance().GUICamera, l_btn_obj, l_btn_obj);
		m_SettingBtn = new CommonUIButton();
		m_SettingBtn.CreateSimple(EBSingleton<CameraMgr>.GetInstance().GUICamera, Util.FindChild(m_MainUIObj, "Btn_Settei") );
		// Builds whichever page m_Page holds, which is how a tab picked on the settings screen
		// opens that page; the tab lookups inside need m_MainUIObj to exist already.
		CreatePage(m_Page);
	}

	/// <summary>
	/// ページ生成
	/// </summary>
	/// <param name="Page">表示ページ</param>
	private void CreatePage( ePage Page )
	{
		// Records the page, then discards the previous page object and tab arrays before building
		// the new ones.
		m_Page			= Page;

		m_PageTab		= null;
		m_PageBottomTab = null;
		Util.SafeDestroy( ref m_PageUIObj );

		float l_max;

		if (AllText.isJP)
		{
			// Prefab and scroll length are chosen by language and indexed by the page value.
			m_PageUIObj = Instantiate(TutorialPagePrefab[(int)m_Page]) as GameObject;
			l_max		= s_PageFlickMax[(int)m_Page];
		}
		else
		{
			m_PageUIObj = Instantiate(TutorialPagePrefab_EN[(int)m_Page]) as GameObject;		
			l_max		= s_PageFlickMax_EN[(int)m_Page];
		}

		{
			// The page is placed under the "Tutorial01_05Null" child of this object, looked up by
			// name.
			m_PageUIObj.transform.parent = Util.FindChild(this.gameObject, "Tutorial01_05Null").transform;
		}
		m_PageUIObj.transform.localPosition = Vector3.zero;
		m_Flick		= m_PageUIObj.AddComponent<CommonFlick>();
		// The flick input area covers the whole screen in pixels.
		m_Flick.SetRect( 0, 0, Screen.width, Screen.height);
		// ヘルプメニュー
		if( m_Mode == eMode.OptionHelp )
		{
			m_Flick.min = new Vector2( 0, 0.35f );
			m_Flick.pos = new Vector2( 0, 0.35f );
			m_Flick.max	= new Vector2( 0, l_max + 0.6f );
			// 下部のメニュー
	            {
	                // タブを付ける
	                m_BottomTabObj = Instantiate( BottomTabPrefab ) as GameObject;
	                m_BottomTabObj.transform.parent			= Util.FindChild(m_PageUIObj, "MenuNull").transform;
	                m_BottomTabObj.transform.localPosition	= Vector3.zero;
	            }

			// 全部のタブを作る
			m_PageTab		= new CommonUIButton[(int)ePage.Max];
			m_PageBottomTab = new CommonUIButton[(int)ePage.Max];
			// For each page the same "Btn_0N" name is looked up once in the top tabs of the main
			// UI and once in the bottom bar.
			for( int i = 0; i < (int)ePage.Max; i++ )
			{
				m_PageTab[i] = null;
				m_PageBottomTab[i] = null;

				string l_m_path = "Btn_0" + (i + 1).ToString();

				GameObject l_tab_obj = Util.FindChild(m_MainUIObj, l_m_path);
				l_m_path = "Btn_0" + (i + 1).ToString();
				GameObject l_bottom_tab_obj = Util.FindChild(m_BottomTabObj, l_m_path);

				if (!AllText.isJP)
				{
					l_m_path = "Btn_Text";
					GameCommonObject.SetEnSprite(Util.FindChild(l_tab_obj, l_m_path), GameCommonObject.eEnUIType.Common, s_OptionBtnName[i]);
					GameCommonObject.SetEnSprite(Util.FindChild(l_bottom_tab_obj, l_m_path), GameCommonObject.eEnUIType.Common, s_OptionBtnName[i]);
				}

				// The current page's tab shows its pressed graphic at scale 1 and gets no button,
				// so its array slot stays null and UpdateHelp skips it; tapping the current tab
				// does nothing.
				if( i == (int)m_Page )
				{
					l_m_path = "Btn_Push";
					GameObject l_obj = Util.FindChild(l_tab_obj, l_m_path);
					l_obj.SetActive(true);
					l_obj.transform.localScale = Vector3.one;
					l_obj = Util.FindChild(l_bottom_tab_obj, l_m_path);
					l_obj.SetActive(true);
					l_obj.transform.localScale = Vector3.one;
				}
				else
				{
					// Every other tab hides its pressed graphic and becomes clickable through its
					// "Btn_Normal" child.
					l_m_path = "Btn_Push";
					Util.FindChild(l_tab_obj, l_m_path).SetActive(false);
					Util.FindChild(l_bottom_tab_obj, l_m_path).SetActive(false);
					m_PageTab[i] = new CommonUIButton();
					l_m_path = "Btn_Normal";
					m_PageTab[i].CreateSimple(EBSingleton<CameraMgr>.GetInstance().GUICamera, Util.FindChild(l_tab_obj, l_m_path) );
					m_PageBottomTab[i] = new CommonUIButton();
					m_PageBottomTab[i].CreateSimple(EBSingleton<CameraMgr>.GetInstance().GUICamera, Util.FindChild(l_bottom_tab_obj, l_m_path) );
				}
			}
		}
		// チュートリアル
		else
		{

			// In any mode other than OptionHelp the scroll runs from 0 to the exact table value
			// and no tab arrays are built, so UpdateHelp handles only the flick and the back
			// button.
			m_Flick.min = new Vector2( 0, 0f );
			m_Flick.pos = new Vector2( 0, 0f );
			m_Flick.max = new Vector2( 0, l_max );

			// ゲームシーンで初めて開いたかをチェックして、リストに登録する
			GameMgr.SetTutorialDone((int)Page);
		}
	}

	/// <summary>
	/// 設定画面生成
	/// </summary>
	private void CreateSettingUI()
	{
		// InitData destroys the help screen and its page, so nothing from the help menu is polled
		// while settings are shown.
		InitData();

		m_Mode = eMode.Setting;
		m_SettingUIObj = Instantiate(SettingUIPrefab) as GameObject;
		m_SettingUIObj.transform.parent = transform; 
		m_SettingUIObj.transform.localPosition = Vector3.zero;

		if (!AllText.isJP)
		{
			GameCommonObject.SetEnSprite(Util.FindChild(m_SettingUIObj, "Btn_back"), 
				GameCommonObject.eEnUIType.PictureBook, "En_Zukan_Btn_back");

			GameCommonObject.SetEnSprite(Util.FindChild(m_SettingUIObj, "Btn_Settei"), 
				GameCommonObject.eEnUIType.Common, "En_Btn_SetteiPush");

			GameObject l_karan_obj = Util.FindChild(m_SettingUIObj, "Karan");
			GameCommonObject.SetEnSprite(Util.FindChild(l_karan_obj, "BG"),
				GameCommonObject.eEnUIType.Common, "En_Settei_Karan");
		}


		// 終了ボタン
		GameObject l_btn_obj = Util.FindChild(m_SettingUIObj, "Btn_back");
		l_btn_obj.animation.Stop();
		m_ExitBtn				= new CommonUIButton();
		m_ExitBtn.CreateFlashAnim( EBSingleton<CameraMgr>.GetInstance().GUICamera, l_btn_obj, l_btn_obj);

        // 設定のボタン
		m_SettingBtn 	= null;
		// With no scroller and no settings button on this screen, UpdateSetting never reads these.
		m_Flick			= null; 

		// 全部のタブを作る
		m_PageTab		= new CommonUIButton[(int)ePage.Max];
		// All five tabs are clickable here, none shown as pressed; tapping one saves and reopens
		// the help menu on that page.
		for(int i = 0; i < (int)ePage.Max;i++ )
		{
			m_PageTab[i]	= null;
			string l_m_path = "Btn_0" + (i + 1).ToString();
			GameObject l_tab_obj = Util.FindChild(m_SettingUIObj, l_m_path);

			if (!AllText.isJP)
			{
				l_m_path = "Btn_Text";
                GameCommonObject.SetEnSprite(Util.FindChild(l_tab_obj, l_m_path), 
					GameCommonObject.eEnUIType.Common, s_OptionBtnName[i]);
			}

			m_PageTab[i]	= new CommonUIButton();

			l_m_path = "Btn_Normal";
			m_PageTab[i].CreateSimple(EBSingleton<CameraMgr>.GetInstance().GUICamera, Util.FindChild(l_tab_obj, l_m_path) );
		}

		m_BgmVolume	= Util.FindChild(m_SettingUIObj, "BGM_Slider").AddComponent<CommonFlick>();
		m_BgmBtn	= Util.FindChild(m_SettingUIObj, "BGM_Btn");
		m_BgmVolume.sliderMode	= true;
		m_BgmVolume.SetRect( 0.32f * Screen.width, 0.45f * Screen.height, 0.73f * Screen.width, 0.57f * Screen.height );
		m_BgmVolume.min 		= new Vector2( s_VolumeMinX , 0 );
		m_BgmVolume.max 		= new Vector2( s_VolumeMaxX , 0 );
		// Example: a stored BGM volume of 0.5 gives pos.x = −0.35 + 0.5 × 1.08 = 0.19.
		m_BgmVolume.pos 		= new Vector2( s_VolumeMinX + SettingData.BGMVolume * s_VolumeToSlider , 0 );

		m_SeVolume	= Util.FindChild(m_SettingUIObj, "SE_Slider").AddComponent<CommonFlick>();
		m_SeBtn		= Util.FindChild(m_SettingUIObj, "SE_Btn");
		m_SeVolume.sliderMode	= true;
		m_SeVolume.SetRect( 0.32f * Screen.width, 0.59f * Screen.height, 0.73f * Screen.width, 0.7f * Screen.height );
		m_SeVolume.min 		= new Vector2( s_VolumeMinX , 0 );
		m_SeVolume.max 		= new Vector2( s_VolumeMaxX , 0 );
		m_SeVolume.pos 		= new Vector2( s_VolumeMinX + SettingData.SEVolume * s_VolumeToSlider , 0 );

		// 操作方法
		m_HandleBtn		= new CommonUIButton[(int)HandleInput.eType.Max];
		// Each "Check0N" object is activated before its button is wired; after that only the one
		// matching SettingData.HandleMode stays visible, marking the current choice.
		for(int i = 0; i < (int)HandleInput.eType.Max;i++ )
		{
			string l_m_path = "Check0" + (i + 1).ToString();
			GameObject l_m_path_obj = Util.FindChild(m_SettingUIObj, l_m_path);
			l_m_path_obj.SetActive(true);
			m_HandleBtn[i]	= new CommonUIButton();
			m_HandleBtn[i].CreateSimple(EBSingleton<CameraMgr>.GetInstance().GUICamera, l_m_path_obj );
			l_m_path_obj.SetActive( i == SettingData.HandleMode );
		}
	}

	//================================================================
	// アップデート（毎フレーム読まれる）
	//================================================================
	void Update()
	{
		// Wait matches no case, so nothing runs until a builder changes the mode.
		switch( m_Mode )
		{
		case eMode.OptionHelp:
			{
				UpdateHelp();
				break;
			}
		case eMode.Tutorial:
			{
				UpdateHelp();
				break;
			}
		case eMode.Setting:
			{
				UpdateSetting();
				break;
			}
		case eMode.Exit:
			{
				UpdateExit();
				break;
			}
		}
	}

	/// <summary>
	/// Order is flick, back, settings, top tabs, then bottom tabs; the first control that fires
	/// returns, so at most one action happens per frame, and none while a flick is moving.
	/// </summary>
	void UpdateHelp()
	{		

		// 終了ムービー流れていたら何もできない
		if( m_TutorialUIObj != null && ( m_TutorialUIObj.animation.isPlaying ) )
			return;

		// フリック
		if( m_Flick != null )
		{
			// InputCheck updates the flick position, which is then copied to the scroll node's
			// local y.
			m_Flick.InputCheck();
			// スクロール位置をフリック位置に合わせる
			if (m_TutorialNull != null)
			{
				m_TutorialNull.transform.localPosition = new Vector3(0.0f, m_Flick.pos.y, 0.0f);
			}
			else
			{
				m_TutorialNull2.transform.localPosition = new Vector3(0.0f, m_Flick.pos.y, 0.0f);
			}
			

			// フリックしてたら後の操作はさせない
			if( m_Flick.isMove() )
				return;
		}

		// 終了ボタン
		m_ExitBtn.Exec( Time.deltaTime );
		// A back press plays the NG sound, starts "TutorialOff" if the tutorial object exists and
		// switches to Exit; UpdateExit waits for that animation before tearing down.
		if( m_ExitBtn.HitCheck( false ) )
		{
			GameCommonObject.PlaySE( eGameSE.NG );
			if( m_TutorialUIObj != null )
			{
				m_TutorialUIObj.animation.Play("TutorialOff");
			}
			m_Mode = eMode.Exit;
			return;
		}
		
		// 設定ボタン
		if( m_SettingBtn != null )
		{
			m_SettingBtn.Exec( Time.deltaTime );
			// CreateSettingUI replaces the whole screen and its arrays, so the handler returns at
			// once.
			if( m_SettingBtn.HitCheck( false ) )
			{
				GameCommonObject.PlaySE( eGameSE.Select );
				CreateSettingUI();
				return;
			}
		}

		// ページボタン
		if( m_PageTab != null )
		{
			bool l_is_now_menu = false;

			// 上のTAB
			if (m_TutorialNull != null)
			{
				// A world y above 0.62 counts as scrolled into the menu area, and the top tabs are
				// ignored that frame; the bottom tabs still respond.
				if (0.62f < m_TutorialNull.transform.position.y)
				{
					l_is_now_menu = true;
				}

				if (!l_is_now_menu)
				{
					for( int i = 0; i < (int)ePage.Max; i++ )
					{
						if( m_PageTab[i] == null )
						{
							continue;
						}
						
						m_PageTab[i].Exec( Time.deltaTime );
						if( m_PageTab[i].HitCheck( false ) )
						{
							GameCommonObject.PlaySE( eGameSE.Select );
							// CreatePage rebuilds the tab arrays, so the loop must stop right
							// after it.
							CreatePage( (ePage)i );
							return;
						}
					}
				}
			}
		}

		// ページボタン
		if (m_PageBottomTab != null)
		{
			// 下のTAB
			for (int i = 0; i < (int)ePage.Max; i++)
			{
				if (m_PageBottomTab[i] == null)
				{
					continue;
				}
																														
				// Bottom tabs are handled whenever their array exists, whatever the scroll
				// position.
				m_PageBottomTab[i].Exec(Time.deltaTime);
				if (m_PageBottomTab[i].HitCheck(false))
				{
					GameCommonObject.PlaySE(eGameSE.Select);
					CreatePage((ePage)i);
					return;
				}
			}
		}
	}

	void UpdateExit()
	{
		// 終了ムービー流れていたら何もできない
		if( m_TutorialUIObj != null && ( m_TutorialUIObj.animation.isPlaying ) )
			return;

		// Once no closing animation is playing, the screen is torn down and the menu goes idle.
		InitData();

		m_Mode = eMode.Wait;
	}

	void UpdateSetting()
	{
		// Order is BGM slider, SE slider, back, page tabs, then handle mode; while a slider is
		// being moved, the controls after it are skipped that frame.
		m_BgmVolume.InputCheck();
		m_BgmBtn.transform.localPosition = new Vector3( m_BgmVolume.pos.x , m_BgmBtn.transform.localPosition.y , -0.01f );
		// This is the inverse of the slider mapping: x = MinX gives 0, and x = MaxX gives 1.
		float l_vol = ( m_BgmVolume.pos.x - s_VolumeMinX ) / s_VolumeToSlider;
		// Volume goes live to the sound manager and SettingData every frame and is only saved on
		// leaving; e.g. pos.x 0.19 gives (0.19 + 0.35) / 1.08 = 0.5.
		GameCommonObject.gameSoundMgr.bgmVolume = l_vol;
		GameCommonObject.gameSoundMgr.SetLocalVolumeBGM( (int)eGameSoundBank.BGM, 1.0f );
		GameCommonObject.gameSoundMgr.SetLocalVolumeBGM( (int)eGameSoundBank.Jingle, 1.0f );
		SettingData.BGMVolume = l_vol;

		// The slider is scaled on x by the volume, so 0 collapses it and 1 shows it at full width.
		m_BgmVolume.transform.localScale = new Vector3( SettingData.BGMVolume, 1f, 1f );
		if( m_BgmVolume.isMove() )
			return;

		m_SeVolume.InputCheck();
		m_SeBtn.transform.localPosition = new Vector3( m_SeVolume.pos.x , m_SeBtn.transform.localPosition.y , -0.01f );
		float l_se = ( m_SeVolume.pos.x - s_VolumeMinX ) / s_VolumeToSlider;
		GameCommonObject.gameSoundMgr.seVolume = l_se;
		// Setting seVolume applies the volume to the SE bank.
		SettingData.SEVolume = l_se;

		m_SeVolume.transform.localScale = new Vector3( SettingData.SEVolume, 1f, 1f );
		if( m_SeVolume.isMove() )
			return;

		// 戻る
		m_ExitBtn.Exec( Time.deltaTime );
		if( m_ExitBtn.HitCheck( false ) )
		{
			// Settings are saved before InitData clears the screen; Wait then ends the menu.
			SettingData.Save( true );

			InitData();
			GameCommonObject.PlaySE( eGameSE.NG );
			m_Mode = eMode.Wait;
			return;
		}

		// ページタブ
		for( int i = 0; i < (int)ePage.Max; i++ )
		{
			m_PageTab[i].Exec( Time.deltaTime );
			if( m_PageTab[i].HitCheck( false ) )
			{
				SettingData.Save( true );
				GameCommonObject.PlaySE( eGameSE.Select );
				// m_Page is set first because CreateOptionMenu builds the page from it and
				// switches the mode back to OptionHelp.
				m_Page = (ePage)i;
		
				CreateOptionMenu();
				return;
			}
		}

		// 操作方法
		for( int i = 0; i < (int)HandleInput.eType.Max; i++ )
		{
			// The current handle mode is already selected, so its button is not polled.
			if( i == SettingData.HandleMode )
				continue;
			
			m_HandleBtn[i].Exec( Time.deltaTime );
			if( m_HandleBtn[i].HitCheck( true ) )
			{
				GameCommonObject.PlaySE( eGameSE.Select );
				SettingData.HandleMode = i;
				// Visibility is refreshed so that only the new choice's check object shows, and
				// the break limits it to one change per frame.
				for( int k = 0; k < (int)HandleInput.eType.Max; k++ )
				{
					string l_path = "Check0" + ( k + 1 ).ToString();
					Util.FindChild(m_SettingUIObj, l_path).SetActive( k == SettingData.HandleMode );
				}
				break;
			}
		}
	}
}
