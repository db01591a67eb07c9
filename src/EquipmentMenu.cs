/*
 * Drives the equipment shop screen. Create spawns the menu prefab, swaps in English sprites when
 * the language is not Japanese, starts the intro animation and builds or refreshes the buttons
 * through UpdateDisp. Update then runs the current phase: waiting for the intro, handling tab,
 * exit and level presses, waiting on a yes/no window to buy or equip, or waiting for the exit
 * animation before tearing the menu down. The chosen type and level stay in fields between the
 * Select and ShowWindow phases.
 */
using UnityEngine;

// GUIの表示管理を行うクラス
public class EquipmentMenu : EBSingleton<EquipmentMenu>
{
	/// <summary>
	/// Wait is idle: Update runs nothing there, so the menu stays inert until Create.
	/// </summary>
	public enum eMode : int
	{
		Wait = 0,
		StartAnim,
		Select,
		EndAnim,
		ShowWindow,
	}

	public GameObject	EquipMenuUIPrefab;

	private GameObject m_EquipMenuObj;

	private eMode m_Mode;

	/// <summary>
	/// Set when a level button is pressed and read back by ShowWindowExec once the window answers.
	/// </summary>
	private int m_SelectLevel = -1;
	/// <summary>
	/// Starts at enum value 0, so the Menu01 tab is selected on first open; it is not reset by
	/// Create, so later opens keep the last tab.
	/// </summary>
	private eEquipmentType m_SelectType;


	/// <summary>
	/// Null until the first UpdateDisp and cleared again by EndAnimExec, which is how UpdateDisp
	/// knows to rebuild the buttons for a fresh prefab instance.
	/// </summary>
	private EquipmentButton[] m_Btn;

	private CommonUIButton[] m_TabBtn;
	private CommonUIButton m_ExitBtn;

	private GameObject[] m_TabOffObj;
	private GameObject[] m_TabOnObj;

	public eMode mode { get { return m_Mode; } }


	/// <summary>
	/// Indexed [type][level] with (int)m_SelectType, so the rows must follow eEquipmentType's
	/// numeric order and each row needs equipLevelMax (5) entries.
	/// </summary>
	private static eAllText[][] s_EquipNameTextLabel = new eAllText[][]{
		new eAllText[] { eAllText.EN_Bath_LV0, eAllText.EN_Bath_LV1, eAllText.EN_Bath_LV2, eAllText.EN_Bath_LV3 , eAllText.EN_Bath_LV4},
		new eAllText[] { eAllText.EN_Faucet_LV0, eAllText.EN_Faucet_LV1, eAllText.EN_Faucet_LV2, eAllText.EN_Faucet_LV3, eAllText.EN_Faucet_LV4 },
		new eAllText[] { eAllText.EN_Kraan_LV0, eAllText.EN_Kraan_LV1, eAllText.EN_Kraan_LV2, eAllText.EN_Kraan_LV3, eAllText.EN_Kraan_LV4 },
		new eAllText[] { eAllText.EN_Gimmick_LV0, eAllText.EN_Gimmick_LV1, eAllText.EN_Gimmick_LV2, eAllText.EN_Gimmick_LV3, eAllText.EN_Gimmick_LV4 },
	};

	/// <summary>
	/// Equip prompts; SelectExec fills them with the item name only.
	/// </summary>
	private static eAllText[] s_EquipMes = new eAllText[] { 
		eAllText.EM_EquipBath, eAllText.EM_EquipFaucet, eAllText.EM_EquipKraan, eAllText.EM_EquipGimmick
	};
	/// <summary>
	/// Buy prompts get the item name and the price as two format arguments.
	/// </summary>
	private static eAllText[] s_BuyMes = new eAllText[] { 
		eAllText.EM_BuyBath, eAllText.EM_BuyFaucet, eAllText.EM_BuyKraan, eAllText.EM_BuyGimmick
	};

	/// <summary>
	/// Prefixes for the English tab sprites; Create appends Normal or Push.
	/// </summary>
	private static string[] s_MenuItemName = new string[] {
		"En_Setsubi_Menu_Btn01_", "En_Setsubi_Menu_Btn02_", "En_Setsubi_Menu_Btn03_", "En_Setsubi_Menu_Btn04_"
	};



	public void Create()
	{
		m_Mode = eMode.StartAnim;


		m_EquipMenuObj = Instantiate(EquipMenuUIPrefab) as GameObject;

		// Parenting must come before UpdateDisp, which searches for the buttons from this object
		// rather than from m_EquipMenuObj.
		m_EquipMenuObj.transform.parent = transform;

		if(AllText.isJP == false)
		{
			for(int i = 0; i < EquipmentMgr.equipTypeMax; i++) {
				// Tabs are named Menu01 to Menu04, the type index plus one.
				string sPath = "Menu0" + (i + 1).ToString();
				GameObject HeaderMenuObj = Util.FindChild( m_EquipMenuObj, sPath );
				GameCommonObject.SetEnSprite( Util.FindChild(HeaderMenuObj, "Menu_Normal"), GameCommonObject.eEnUIType.Common, s_MenuItemName[i] + "Normal" );
				GameCommonObject.SetEnSprite( Util.FindChild(HeaderMenuObj, "Menu_Push"), GameCommonObject.eEnUIType.Common, s_MenuItemName[i] + "Push" );
			}

			GameCommonObject.SetEnSprite( Util.FindChild(m_EquipMenuObj, "Title_Text"), GameCommonObject.eEnUIType.Common, "En_Setsubi_Title_Text" );

			for(int i = 0; i < EquipmentMgr.equipLevelMax; i++) {
				GameObject LvMenuObj = Util.FindChild( m_EquipMenuObj, "Item_Lv00" + (i + 1).ToString() );

				GameCommonObject.SetEnSprite( Util.FindChild(LvMenuObj, "Item_Buy"), GameCommonObject.eEnUIType.Common, "En_Setsubi_Item_Buy" );
				GameCommonObject.SetEnSprite( Util.FindChild(LvMenuObj, "Item_Fuka_Text"), GameCommonObject.eEnUIType.Common, "En_Setsubi_Item_NoBuy" );
				GameCommonObject.SetEnSprite( Util.FindChild(LvMenuObj, "Item_Set"), GameCommonObject.eEnUIType.Common, "En_Setsubi_Item_Set" );
				GameCommonObject.SetEnSprite( Util.FindChild(LvMenuObj, "Price"), GameCommonObject.eEnUIType.Common, "En_Game_TextScore" );
			}

			GameCommonObject.SetEnSprite( Util.FindChild(m_EquipMenuObj, "Btn_back"), GameCommonObject.eEnUIType.PictureBook, "En_Zukan_Btn_back" );
		}

		Animation ani = m_EquipMenuObj.GetComponent<Animation>();
		ani.Play( "Setsubi" );

		UpdateDisp();
	}

	// Update is called once per frame
	void Update ()
	{
		switch(m_Mode) {
			case eMode.StartAnim:
				StartAnimExec();
				break;
			case eMode.Select:
				SelectExec();
				break;
			case eMode.EndAnim:
				EndAnimExec();
				break;
			case eMode.ShowWindow:
				ShowWindowExec();
				break;
		}
	}

	// 開始アニメーション
	private void StartAnimExec()
	{
		Animation ani = m_EquipMenuObj.GetComponent<Animation>();

		if( ani.isPlaying == false ) {
			m_Mode = eMode.Select;
		}
	}

	// 選択 
	private void SelectExec()
	{
		for(int i = 0; i < EquipmentMgr.equipTypeMax; i++) {
			if(i == (int)m_SelectType) continue;

			if(m_TabBtn[i].HitCheck()) {
				EBSingleton<GameMain>.GetInstance().PlaySE( eGameSE.Select );

				m_SelectType = (eEquipmentType)i;
				UpdateDisp();
				// Returning here leaves the exit and level buttons unchecked for this frame.
				return;
			}
			m_TabBtn[i].Exec(Time.deltaTime);
		}

		if(m_ExitBtn.HitCheck()) {
			EBSingleton<GameMain>.GetInstance().PlaySE( eGameSE.NG );

			// The game screen is brought back before the closing animation starts: UI update, map
			// creation and the character manager reactivated.
			EBSingleton<GameUIMgr>.GetInstance().HandleUpdate();
			EBSingleton<MapMgr>.GetInstance().Create();

			EBSingleton<CharaMgr>.GetInstance().gameObject.SetActive(true);

			Animation ani = m_EquipMenuObj.GetComponent<Animation>();
			ani.Play( "SetsubiOff" );
			m_Mode = eMode.EndAnim;
			return;
		}
		m_ExitBtn.Exec(Time.deltaTime);

	
		for(int i = 0; i < EquipmentMgr.equipLevelMax; i++) {
			if(m_Btn[i].isPush) {
				EBSingleton<GameMain>.GetInstance().PlaySE( eGameSE.Select );

				m_SelectLevel = i;

				// Owned levels only need an equip confirmation; unowned ones also show the price
				// from the data table.
				if(EquipmentMgr.HaveEquip(m_SelectType, m_SelectLevel)) {
					string sMes = string.Format( AllText.GetText(s_EquipMes[(int)m_SelectType]),
						AllText.GetText(s_EquipNameTextLabel[(int)m_SelectType][m_SelectLevel]) );

					EBSingleton<CommonUIWindow>.GetInstance().CreateWindow( CommonUIWindow.eMode.SelectYesNo, sMes, CommonUIWindow.eSubMode.None );
				}
				else {
					EquipmentData data = EquipmentDataTblBase.GetData(m_SelectType, m_SelectLevel);

					string sMes = string.Format( AllText.GetText(s_BuyMes[(int)m_SelectType]),
						AllText.GetText(s_EquipNameTextLabel[(int)m_SelectType][m_SelectLevel]), data.Price.ToString() );

					EBSingleton<CommonUIWindow>.GetInstance().CreateWindow( CommonUIWindow.eMode.SelectYesNo, sMes, CommonUIWindow.eSubMode.None );
				}

				m_Mode = eMode.ShowWindow;
				// Only the first pressed level is handled in a frame.
				return;
			}
		}
	}

	// 終了アニメーション
	private void EndAnimExec()
	{
		Animation ani = m_EquipMenuObj.GetComponent<Animation>();

		if( ani.isPlaying == false ) {
			// Dropping these references makes the next Create rebuild them in UpdateDisp against
			// the new instance.
			m_Btn = null;
			m_TabBtn = null;
			m_ExitBtn = null;

			m_TabOffObj = null;
			m_TabOnObj = null;

			Util.SafeDestroy( ref m_EquipMenuObj );

			m_Mode = eMode.Wait;
		}
	}

	// はい、いいえ
	private void ShowWindowExec()
	{
		EquipmentData data = EquipmentDataTblBase.GetData(m_SelectType, m_SelectLevel);

		// Polls the window each frame; any mode other than Yes or No keeps this phase waiting.
		if(EBSingleton<CommonUIWindow>.GetInstance().mode == CommonUIWindow.eMode.No) {
			EBSingleton<GameMain>.GetInstance().PlaySE( eGameSE.NG );
			EBSingleton<CommonUIWindow>.GetInstance().DestroyWindow();

			m_Mode = eMode.Select;
		}
		else if(EBSingleton<CommonUIWindow>.GetInstance().mode == CommonUIWindow.eMode.Yes) {
			EBSingleton<CommonUIWindow>.GetInstance().DestroyWindow();
			m_Mode = eMode.Select;

			// Ownership is checked before BuyEquip, so only a new purchase costs points; the price
			// comes off both the score and the displayed score.
			if(EquipmentMgr.HaveEquip(m_SelectType, m_SelectLevel) == false) {
				EBSingleton<GameMain>.GetInstance().PlaySE( eGameSE.Buy );
				   
				GameMgr.score -= data.Price;
				EBSingleton<GameUIMgr>.GetInstance().AddDispScore(-data.Price);

				EquipmentMgr.BuyEquip(m_SelectType, m_SelectLevel);
			}
			else {
				EBSingleton<GameMain>.GetInstance().PlaySE( eGameSE.EquipSet );
			}

			// SetEquip ignores levels that are not owned, so it has to follow BuyEquip for a
			// just-bought item to be equipped.
			EquipmentMgr.SetEquip(m_SelectType, m_SelectLevel);

			UpdateDisp();

			SaveMgr.Save(false);
		}
	}

	private void UpdateDisp()
	{
		if(m_Btn == null) {
			// 初期化
			m_Btn = new EquipmentButton[EquipmentMgr.equipLevelMax];

			for(int i = 0; i < EquipmentMgr.equipLevelMax; i++) {
				GameObject sub = Util.FindChild(gameObject, "Item_Lv00" + (i + 1).ToString());
				// The EquipmentButton components are added only on this first build and live on
				// the prefab instance, so they are destroyed along with it.
				m_Btn[i] = sub.AddComponent<EquipmentButton>();
			}

			m_TabOffObj = new GameObject[EquipmentMgr.equipTypeMax];
			m_TabOnObj = new GameObject[EquipmentMgr.equipTypeMax];
			m_TabBtn = new CommonUIButton[EquipmentMgr.equipTypeMax];

			for(int i = 0; i < EquipmentMgr.equipTypeMax; i++) {
				GameObject sub = Util.FindChild(gameObject, "Menu0" + (i + 1).ToString());
				m_TabOffObj[i] = Util.FindChild(sub, "Menu_Normal");
				m_TabOnObj[i] = Util.FindChild(sub, "Menu_Push");

				// The Normal sprite is made visible before the button is built from it; the
				// refresh loop below then decides which of the pair shows.
				m_TabOffObj[i].SetActive(true);

				m_TabBtn[i] = new CommonUIButton();
				m_TabBtn[i].CreateSimple(EBSingleton<CameraMgr>.GetInstance().GUICamera, m_TabOffObj[i]);
			}


			GameObject exitBtn = Util.FindChild(gameObject, "Btn_back");
			// The back button's own animation is stopped, and its flashing is driven through
			// CommonUIButton instead.
			exitBtn.animation.Stop();
			m_ExitBtn = new CommonUIButton();
			m_ExitBtn.CreateFlashAnim(EBSingleton<CameraMgr>.GetInstance().GUICamera, exitBtn, exitBtn);
		}

		// ボタン表示更新
		for(int i = 0; i < EquipmentMgr.equipLevelMax; i++) {
			m_Btn[i].UpdateButton(m_SelectType, i);
		}
	
		// タブ表示更新
		for(int i = 0; i < EquipmentMgr.equipTypeMax; i++) {
			// The selected type shows its Push sprite and every other tab shows its Normal one.
			m_TabOffObj[i].SetActive((int)m_SelectType != i); 
			m_TabOnObj[i].SetActive((int)m_SelectType == i); 
		}

		// テーマメッセージ
		TextMesh text = Util.FindChild( gameObject, "Title_Info").GetComponent<TextMesh>();

		// themeLV is always 0 to 4, so one of these cases always sets the text.
		switch(EquipmentMgr.themeLV) {
			case 0: text.text = AllText.GetText(eAllText.ET_LV0);	break;
			case 1: text.text = AllText.GetText(eAllText.ET_LV1);	break;
			case 2: text.text = AllText.GetText(eAllText.ET_LV2); 	break;
			case 3: text.text = AllText.GetText(eAllText.ET_LV3); 	break;
			case 4: text.text = AllText.GetText(eAllText.ET_LV4); 	break;
		}
	}
}
