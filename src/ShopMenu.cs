/*
 * Drives the shop screen. Create builds the UI from ShopManage.shopItemList, and Update then steps
 * a mode machine from the opening animation to item selection, purchase waiting and the closing
 * animation, redrawing the drop counter on the way. Paid items go to ShopManage.RequestBuy, and
 * the menu polls IsEndBuy until the request settles. The free item opens TapJoy offers instead.
 * Static TapJoy handlers query the point balance, spend all of it, and add the spent amount to
 * GameMgr.recoverPotNum with a save. m_Mode starts at Wait, so nothing runs until Create is
 * called.
 */
using UnityEngine;

public class ShopMenu : EBSingleton<ShopMenu>{

	//メニュー状態
	public enum eMode{
		Wait = 0,
		StartAnim,
		Select,
		EndAnim,
		ShowWindow,
	};
	/// メニューUI本体Prefab
	public GameObject ShopUIMainPrefab;
	/// 商品ボタンPrefab
	public GameObject ShopBtnPrefab;

	/// <summary>
	/// In Wait, before Create and after the closing animation, Update only advances the exit
	/// button.
	/// </summary>
	private eMode m_Mode;
	private GameObject m_MainUIObj;
	private ShopSelectButton[] m_Btn;
	private CommonUIButton m_ExitBtn;
	private CommonFlick m_Flick;
	private GameObject m_BtnNull;	///< フリック範囲

	/// <summary>
	/// This is static, so handlers on the static TapjoyPlugin events are added once even when the
	/// menu object is created again.
	/// </summary>
	private static bool s_TapjoySettingDone = false;

	// 読み取り専用
	public eMode mode { get { return m_Mode; } }

	//作成
	public void Create(){
		//状態初期化
		m_Mode = eMode.StartAnim;

		//UI作成
		m_MainUIObj = Instantiate( ShopUIMainPrefab ) as GameObject;
		m_MainUIObj.transform.parent = transform;

		// 英語対応
		if( !AllText.isJP ){
			GameCommonObject.SetEnSprite( Util.FindChild(m_MainUIObj,"Btn_back"), GameCommonObject.eEnUIType.PictureBook, "En_Zukan_Btn_back"  );
			GameCommonObject.SetEnSprite( Util.FindChild(m_MainUIObj,"Title_Text"), GameCommonObject.eEnUIType.Common, "En_Shop_Title_Text"  );
		}

		// ボタンリスト
		ShopManage.ShopItemData[] data = ShopManage.shopItemList;
		// shopItemList stays null until a ShopManage has run Awake; in that case the menu gets no
		// item buttons and no flick area.
		if( data != null ){
			m_Btn = new ShopSelectButton[data.Length];
			// Item i is placed under a slot child named "Item00" followed by i+1, so the first
			// item goes under "Item001"; the prefab sits at the slot's origin.
			for( int i=0 ; i<data.Length ; i++ ){
				// 作成
				GameObject obj = Util.FindChild(gameObject, "Item00" + ( i + 1 ).ToString() );
				GameObject origin = Instantiate(ShopBtnPrefab) as GameObject;
				origin.transform.parent = obj.transform;
				origin.transform.localPosition = Vector3.zero;
				m_Btn[i] = origin.GetComponent<ShopSelectButton>();
				// 作成
				m_Btn[i].Create( data[i] );
			}

			m_BtnNull = Util.FindChild(base.gameObject, "ShopUI_Null" );
			// The flick scrolls the button container vertically, with a y limit of 0.5 for each
			// item beyond two; the six shop items give a maximum of 2.0.
			m_Flick = m_BtnNull.AddComponent<CommonFlick>();
			//解像度対応
			m_Flick.SetRect( 0f, 0f, Screen.width, Screen.height );
			//縦サイズに応じて最大フリックサイズを変更
			m_Flick.max = new Vector2( 0.0f, 0.5f * ( data.Length - 2 ) );
		}
		else{
			m_Btn = new ShopSelectButton[0];
		}

		//終了ボタン
		GameObject exitBtnObj = Util.FindChild(gameObject, "Btn_back" );
		// The back button's own animation is stopped before it is wrapped in a CommonUIButton,
		// whose Exec is run by Update every frame.
		exitBtnObj.animation.Stop();
		m_ExitBtn = new CommonUIButton();
		m_ExitBtn.CreateFlashAnim( EBSingleton<CameraMgr>.GetInstance().GUICamera,exitBtnObj, exitBtnObj );

		//スタートアニメ開始
		Animation anim = m_MainUIObj.GetComponent<Animation>();
		// StartAnimExec watches this "Shop" clip and moves to Select once it stops playing.
		anim.Play("Shop");

		// Dispの更新
		DispUpdate();
	}


	private void DispUpdate(){

		// 暁雫
		GameObject[] numObj = new GameObject[]{
			Util.FindChild(gameObject,"Score_05"),	//十の位
			Util.FindChild(gameObject,"Score_04"),	//一の位
			Util.FindChild(gameObject,"Score_03"),	//100の位
			Util.FindChild(gameObject,"Score_01"),	//1000の位
		};
		// Score_02 is shown only when the thousands-place object, numObj[3], is active, so it
		// follows that digit's visibility.
		Util.CommonSetNum( numObj, "Game_ScoreNo", 4, GameMgr.recoverPotNum );
		// 万の位を非表示にする
		Util.FindChild(gameObject,"Score_02").SetActive( numObj[3].activeSelf );
	}


	//作成後最初のUpdateの前に呼ばれる
	void Start( )
	{
		// TapJoy 初期設定
		if( TapJoyOK ){
			// The balance query runs on every Start, while the handlers are added only once; the
			// reply arrives later in GetTapPointsSucceeded.
			Debug.Log ("TapJoySetting");
			if( !s_TapjoySettingDone ){
				Debug.Log ("TapJoySettingOK");
				TapjoyPlugin.viewClosed += TapjoyClosed;
				TapjoyPlugin.getTapPointsSucceeded += GetTapPointsSucceeded;
				TapjoyPlugin.spendTapPointsFailed += SpendTapPointsFailed;
				TapjoyPlugin.spendTapPointsSucceeded += SpendTapPointsSucceeded;
				s_TapjoySettingDone = true;
			}

			// TapJoyポイント所持量取得(リスナーでコールバックされる)
			TapjoyPlugin.GetTapPoints();
		}
	}

	// TapJoy 対応OSかのチェック
	static public bool TapJoyOK{
		get{
			// On other platforms, including the editor, tapping the free item does nothing.
			return RuntimePlatform.Android == Application.platform ||  RuntimePlatform.IPhonePlayer == Application.platform;
		}
	}
	
	// TapJoyオファーを表示→閉じた時点で呼ばれる
	private static void TapjoyClosed( TapjoyViewType t ){
		Debug.Log ("TapJoyViewClosed");
		//雫売り場BGM再生
		GameCommonObject.PlayBGM( eGameBGM.PictureBook );
		// ポイント所持量取得
		TapjoyPlugin.GetTapPoints();
	}
	
	// ポイント所持量を取得した
	private static int s_TapjoyPoint = 0;
	private static void GetTapPointsSucceeded( int Point ){
		// 次に交換する時のために金額を保持
		s_TapjoyPoint = Point;
		Debug.Log ("TapJoyGetPointSucceeded:" + Point );

		if( 0 < Point ){		
			// 全額交換要求
			TapjoyPlugin.SpendTapPoints( Point );
		}
	}

	// ポイント交換を失敗した
	private static void SpendTapPointsFailed(){
		// Querying again restarts the get-and-spend cycle with a fresh balance.
		Debug.Log ("SpendTapPointsFailed" );

		// 再度情報取得
		TapjoyPlugin.GetTapPoints();
	}
	
	// ポイント交換を成功した
	private static void SpendTapPointsSucceeded( int Point ){
		Debug.Log ("SpendTapPointsSucceeded" + Point );

		// ポイントを保存金額に上乗せ
		GameMgr.recoverPotNum += s_TapjoyPoint;
		//より確実にセーブするためにここでもセーブ(シーンによって、タイトル経由のパスを使い分ける：失敗の可能性を減らす為)
		SaveMgr.Save( "Title" == Application.loadedLevelName );
	}



	//毎フレームの処理
	void Update(){
		switch( m_Mode ){
			// Every active mode redraws the counter each frame, so points credited by TapJoy
			// callbacks appear while the menu is open.
			case eMode.StartAnim:		StartAnimExec();	DispUpdate();	break;
			case eMode.Select:			SelectExec();		DispUpdate();	break;
			case eMode.EndAnim:			EndAnimExec();		DispUpdate();	break;
			case eMode.ShowWindow:		ShowWindowExec();	DispUpdate();	break;
		}

		// m_ExitBtn is null until Create runs.
		if( null != m_ExitBtn ){
			m_ExitBtn.Exec( Time.deltaTime );
		}
	}


	//開始アニメ毎フレームの処理
	void StartAnimExec(){
		//状態が変わったら終了
		Animation anim = m_MainUIObj.GetComponent<Animation>();
		if( !anim.isPlaying ){
			m_Mode = eMode.Select;
		}
	}
	//選択毎フレームの処理
	void SelectExec(){
		if( null != m_Flick ){
			m_Flick.InputCheck();
			// The container of all item buttons follows the flick's vertical position, which
			// scrolls the list.
			m_BtnNull.transform.localPosition = new Vector3 ( 0f, m_Flick.pos.y, 0f);
		}

		// フリック中はボタン反応しない
		if( m_Flick.isMove() ){
			// While the flick is moving, item taps and the back button are ignored for that frame.
			return;
		}

		for( int i = 0 ; i < m_Btn.Length ; i++ ){

			if( m_Btn[i].isPush ){
				// The free item never enters ShowWindow: the offer view opens and the menu stays
				// in Select, and TapjoyClosed restarts the BGM.
				if( ShopManage.eShopItem.Leaflet_Free == m_Btn[i].data.ItemType ){
					// ビディオ再生
					if( TapJoyOK ){
						// 雫売り場BGMを停止
						GameCommonObject.StopAllBGM();
						TapjoyPlugin.ShowOffers();
					}
				}else{
					// 決定
					EBSingleton<GameMain>.GetInstance().PlaySE( eGameSE.Select,false );
					// 通信中ダイアログ表示
					CircleIndicator.SetEnable( true );
					// 購入リスエスト
					ShopManage.RequestBuy( m_Btn[i].data.ItemType );
					// ShowWindow is entered whatever RequestBuy returned; ShowWindowExec then
					// waits on IsEndBuy.
					m_Mode = eMode.ShowWindow;
				}
			}
		}

		//戻るボタンチェック
		if( m_ExitBtn.HitCheck(false,true) ){
			//終了アニメ開始
			Animation anim = m_MainUIObj.GetComponent<Animation>();
			// EndAnimExec waits for this "ShopOff" clip to finish before removing the UI.
			anim.Play("ShopOff");
			//メニューから出て行くアニメ
			m_Mode = eMode.EndAnim;
			//戻るSE
			EBSingleton<GameMain>.GetInstance().PlaySE( eGameSE.NG,false );
		}
	}

	//終了アニメ毎フレームの処理
	void EndAnimExec(){
		//状態が変わったら終了
		Animation anim = m_MainUIObj.GetComponent<Animation>();
		if( !anim.isPlaying ){
			//ショップUI削除
			DispUpdate();
			// The menu is now back in Wait with no UI, and Create must be called again to reopen
			// it.
			Util.SafeDestroy(ref m_MainUIObj);
			//待機状態に戻す
			m_Mode = eMode.Wait;
		}
	}

	//ウィンドウ表示中
	void ShowWindowExec(){
		// 終了待ち
		if( ShopManage.IsEndBuy() ){
			// ウィンドウクローズ
			CircleIndicator.SetEnable( false );
			// IsEndBuy is true only while ShopManage is in Wait or End, so the indicator stays up
			// until the purchase flow reaches one of those states.
			m_Mode = eMode.Select;
			DispUpdate();
		}
	}
}
