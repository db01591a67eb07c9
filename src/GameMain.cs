/*
 * Drives the game scene as a singleton component. Awake loads the data tables and managers and
 * picks the start mode, and Update runs the handler of the current mode, then sets BGM volume and
 * plays queued sound effects. ChangeMode is the one way to switch modes: it keeps the previous
 * mode for the option menu's return and sets up music, character visibility and the screen to
 * open. The main mode updates the managers and declares game over once no characters, rhythm or
 * fever remain. The other modes wait for their screen to report Wait, then go back to play or to
 * the game-over shutter.
 */
using UnityEngine;

/// <summary>
/// ゲームのメイン処理クラス
/// </summary>
public class GameMain : EBSingleton<GameMain> {

	#region ゲームモードenum
	public enum eMode
	{
		GameMain,		// ゲームメイン
		Shutter,		// シャッター処理
		PictBook,		// 図鑑画面
		EquipmentMenu,	// 装備画面
    	ShopMenu,       // ショップメニュー
		OptionMenu,		// オプション画面
		Tutorial,		// チュートリアル画面
		ViewComplete,	// コンプリート演出
	}
	#endregion

	//===== プロパティ =====

	/// ゲームメインのモードを取得する
	public eMode mode {get {return this.m_Mode;}}

	/// チュートリアル終了時に送信するID
	static int s_FoxEndTutorialID = 1987;

	//===== メソッド =====

	/// <summary>
	/// Awake処理
	/// </summary>
	private void Awake(){
		//共通オブジェクト作成
		GameCommonObject.CreateInstance();

		//フェードイン開始
		EBSingleton<CommonUIFader>.GetInstance().SetFadeIn(0.5f);

		//SE発生チェックフラグ初期化
		m_isPlaySE = new bool[(int)eGameSE.Max];
		// The slots must cover every eGameSE value used with PlaySE, because the index comes
		// straight from the enum.
		for (int i = 0; i < (int)eGameSE.Max; i++) m_isPlaySE[i] = false;

		// データテーブル読み込み処理
		CharaDataTbl		.Init();
		CharaPopDataTbl		.Init();
		SplCharaPopDataTbl	.Init();
		SplCharaGenCheck	.Init();
		SkillDataTbl		.Init();
		EquipmentDataTbl	.Init();

		// ゲーム管理クラス初期化
		GameMgr				.Init();
		EquipmentMgr		.Init();
		BathTempMgr			.Init();

		// キャラクター管理インスタンス取得
		EBSingleton<CharaMgr>.GetInstance();
		// 背景管理作成、発火
		EBSingleton<MapMgr>	.GetInstance().Create();
		// ゲームUI作成
		EBSingleton<GameUIMgr>.GetInstance();

		OneLineNewsMgr.Init();

		//ゲームオーバー
		if (GameMgr.isGameOver)
		{
			//ウインドウ更新
			EBSingleton<GameOver>.GetInstance().SetGameOver(true);

			//ゲームオーバー演出開始
			ChangeMode(eMode.Shutter);
		} else {
			//チュートリアル沿え婆作成
			if (GameMgr.isTutorialDone((int)OptionMenu.ePage.First) == false)
			{
				EBSingleton<TutorialUI>.GetInstance().Create();

				//キャラクターが発生数に達している場合
				if (CharaMgr.PlayRhythmMax <= EBSingleton<CharaMgr>.GetInstance().playRhythm)
				{	//干渉演出をスキップする
					// GameMgr.UpdateExec counts this timer down each frame of play, so the first
					// tutorial starts with three seconds already on it.
					GameMgr.firstTutorialTimer = 3.0f;
				}
			}
			// メインモードへ移行
			ChangeMode(eMode.GameMain);
		}
	}

	/// <summary>
	/// ゲーム終了時に呼ばれる処理
	/// </summary>
	private void OnDestroy()
	{
		// Stops the three BGMs of the BGM bank and restores its volume, because the fever
		// ducking set in Update would otherwise carry over.
		GameCommonObject.gameSoundMgr.Stop((int)eGameSoundBank.BGM, (int)eGameBGM.Main);
		GameCommonObject.gameSoundMgr.Stop((int)eGameSoundBank.BGM, (int)eGameBGM.Rust);
		GameCommonObject.gameSoundMgr.Stop((int)eGameSoundBank.BGM, (int)eGameBGM.PictureBook);

		GameCommonObject.gameSoundMgr.SetLocalVolumeBGM((int)eGameSoundBank.BGM, 1.0f);
	}

	/// <summary>
	/// 毎フレーム呼ばれる処理
	/// </summary>
	private void Update(){
		// Tutorial mode has no handler of its own and runs OptionMenuExec, so it also returns to
		// the previous mode once the option menu reports Wait.
		switch(this.m_Mode){
		case eMode.GameMain:		GameMainExec();			break;
		case eMode.Shutter:			ShutterExec();			break;
		case eMode.PictBook:		PictBookExec();			break;
		case eMode.EquipmentMenu:	EquipmentMenuExec();	break;
		case eMode.ShopMenu:		ShopMenuExec();			break;
		case eMode.OptionMenu:		OptionMenuExec();		break;
		case eMode.Tutorial:		OptionMenuExec();		break;
		case eMode.ViewComplete:	ViewCompleteExec();		break;
		}

		if (GameCommonObject.gameSoundMgr.isPlaySoundBank((int)eGameSoundBank.Jingle))
		{
			// Halves the BGM bank whenever the Jingle bank is playing, and restores it every
			// frame otherwise.
			GameCommonObject.gameSoundMgr.SetLocalVolumeBGM((int)eGameSoundBank.BGM, 0.5f);
		} else {
			GameCommonObject.gameSoundMgr.SetLocalVolumeBGM((int)eGameSoundBank.BGM, 1.0f);
		}

		// Requests queued by PlaySE during the handler above play here. Several requests for one
		// sound in the same frame collapse to a single play, and every flag is cleared.
		for (int i = 0; i < (int)eGameSE.Max; i++)
		{	//SE発生チェック
			if (m_isPlaySE[i]) PlaySE((eGameSE)i, true);
			m_isPlaySE[i] = false;
		}

		OneLineNewsMgr.UpdateExec();
	}

	/// <summary>
	/// ゲームメイン処理
	/// </summary>
	private void GameMainExec(){
		// ポイント広告管理クラスにステートをセットしておく
		PropeAd.SetClickState("GameMain");

		//フェードイン中
		if (EBSingleton<CommonUIFader>.GetInstance().isFadeEnd == false)
		{
			// While the fade-in runs, only UI and background update; game time, temperature and
			// characters stand still.
			EBSingleton<GameUIMgr>	.GetInstance().UpdateExec();
			EBSingleton<MapMgr>		.GetInstance().UpdateExec();
			return;
		}

		// ゲーム管理クラス、キャラクター処理
		GameMgr				.UpdateExec();
		BathTempMgr			.UpdateExec();
		EBSingleton<CharaMgr>.GetInstance().UpdateExec();

		// メインUI、背景管理クラス処理
		EBSingleton<GameUIMgr>	.GetInstance().UpdateExec();
		EBSingleton<MapMgr>	.GetInstance().UpdateExec();

		// Each pressed button calls ChangeMode; if several fire in one frame, the mode of the last
		// one stays.
		if (EBSingleton<GameUIMgr>.GetInstance().isButtonDown(GameUIMgr.eButton.PictureBook)){
			ChangeMode(eMode.PictBook);
		}

		if (EBSingleton<GameUIMgr>.GetInstance().isButtonDown(GameUIMgr.eButton.Equip)){
			ChangeMode(eMode.EquipmentMenu);
		}

		if (EBSingleton<GameUIMgr>.GetInstance().isButtonDown(GameUIMgr.eButton.Shop)){
			ChangeMode(eMode.ShopMenu);
		}

		if (EBSingleton<GameUIMgr>.GetInstance().isButtonDown(GameUIMgr.eButton.Setting)){
			ChangeMode(eMode.OptionMenu);
		}

		//ゲーム終了チェック
		//スロー演出中に動かないように
		if (0 < EBSingleton<CharaMgr>.GetInstance().playRhythm) return;

		//退場処理中
		if (0 < EBSingleton<CharaMgr>.GetInstance().charaNumNow) return;

		//石鹸かフィーバーモード中
		if (GameMgr.fever == 100.0f || GameMgr.feverMode == eGameFeverMode.Fever) return;

		//ゲームオーバー
		EBSingleton<GameOver>.GetInstance().SetGameOver(false);
		// The static flag outlives this scene, so Awake starts in the shutter mode while it stays
		// set.
		GameMgr.isGameOver = true;

		//ゲームオーバー演出開始
		ChangeMode(eMode.Shutter);
	}

    /// <summary>
    /// シャッター演出処理
    /// </summary>
	private void ShutterExec()
	{
		//バックボタンクリックでタイトルへ戻る
		if (EBSingleton<GameUIMgr>.GetInstance().isTitleBtnDown())
		{
			// The save runs before the scene load, while this scene's state is still in place.
			SaveMgr.Save(false);
			Application.LoadLevel("Title");
			return;
		}

		// ポイント広告管理クラスにステートをセットしておく
		PropeAd.SetClickState("GameOver");

		// 背景クラス処理
		EBSingleton<MapMgr>.GetInstance().UpdateExec();
	
		//終了チェック
		if (EBSingleton<GameOver>.GetInstance().isGameOver == false)
		{	//コンティニューしたので通常モードに移動
			// A continue, seen as GameOver no longer being in game over, returns to play; the rest
			// of this frame still runs.
			ChangeMode(eMode.GameMain);
		}

		EBSingleton<GameUIMgr>.GetInstance().UpdateExec();

		// Menu buttons are ignored while the game-over screen plays its start, wait or end
		// animation.
		if (EBSingleton<GameOver>.GetInstance().mode == GameOver.eMode.StartAnim ||
			EBSingleton<GameOver>.GetInstance().mode == GameOver.eMode.Wait ||
			EBSingleton<GameOver>.GetInstance().mode == GameOver.eMode.EndAnim)
		{
			//演出中は処理しない
		} else {
			if (EBSingleton<GameUIMgr>.GetInstance().isButtonDown(GameUIMgr.eButton.PictureBook))
			{
				ChangeMode(eMode.PictBook);
			}

			if (EBSingleton<GameUIMgr>.GetInstance().isButtonDown(GameUIMgr.eButton.Equip))
			{
				ChangeMode(eMode.EquipmentMenu);
			}

			//ショップボタン、ガシャからきた場合はショップ
			if (EBSingleton<GameUIMgr>.GetInstance().isButtonDown(GameUIMgr.eButton.Shop) ||
				EBSingleton<GameOver>.GetInstance().isOpenShop)
			{
				// The shop request from GameOver is cleared here, so it opens the shop once.
				EBSingleton<GameOver>.GetInstance().isOpenShop = false;
				ChangeMode(eMode.ShopMenu);
			}

			if (EBSingleton<GameUIMgr>.GetInstance().isButtonDown(GameUIMgr.eButton.Setting))
			{
				ChangeMode(eMode.OptionMenu);
			}
		}

        EBSingleton<CharaMgr>.GetInstance().PlayRhythmExec(false);
		// Read after any ChangeMode above, so the game-over window hides in the same frame the
		// mode leaves Shutter.
		EBSingleton<GameOver>.GetInstance().SetEnableWindow(mode == eMode.Shutter);
	}

	/// <summary>
	/// 図鑑処理
	/// </summary>
	private void PictBookExec(){
		// ポイント広告管理クラスにステートをセットしておく
		PropeAd.SetClickState("PictureBook");

		// 背景クラス処理
		EBSingleton<MapMgr>.GetInstance().UpdateExec();

		// 図鑑処理が終了したなら
		if (EBSingleton<PictureBook>.GetInstance().mode == PictureBook.eMode.Wait){

			// A finished run goes back to the shutter rather than to play, so closing a screen
			// never resumes it.
			if (EBSingleton<GameOver>.GetInstance().isGameOver)
			{
				ChangeMode(eMode.Shutter);
			} else {
				ChangeMode(eMode.GameMain);
			}
		}
        
        EBSingleton<CharaMgr>.GetInstance().PlayRhythmExec(false);
	}

	/// <summary>
	/// 装備処理
	/// </summary>
	private void EquipmentMenuExec(){
		// ポイント広告管理クラスにステートをセットしておく
		PropeAd.SetClickState("EquipmentMenu");

		// 装備画面処理が終了したなら
		if (EBSingleton<EquipmentMenu>.GetInstance().mode == EquipmentMenu.eMode.Wait){

			if (EBSingleton<GameOver>.GetInstance().isGameOver)
			{
				ChangeMode(eMode.Shutter);
			} else {
				ChangeMode(eMode.GameMain);
			}
		}

		EBSingleton<GameUIMgr>.GetInstance().UpdateScoreExec();

        EBSingleton<CharaMgr>.GetInstance().PlayRhythmExec(false);
	}

	public void ShopMenuExec(){
		// ポイント広告管理クラスにステートをセットしておく
		PropeAd.SetClickState("ShopMenu");

		// ショップ画面処理が終了したなら
		if (EBSingleton<ShopMenu>.GetInstance().mode == ShopMenu.eMode.Wait){
			if (EBSingleton<GameOver>.GetInstance().isGameOver)
			{
				ChangeMode(eMode.Shutter);
			} else {
				ChangeMode(eMode.GameMain);
			}
		}

		EBSingleton<GameUIMgr>.GetInstance().UpdateScoreExec();

		EBSingleton<CharaMgr>.GetInstance().PlayRhythmExec(false);
	}

	/// <summary>
	/// 設定処理
	/// </summary>
	public void OptionMenuExec()
	{
		// ポイント広告管理クラスにステートをセットしておく
		PropeAd.SetClickState("OptionMenu");

		if (EBSingleton<OptionMenu>.GetInstance().mode == OptionMenu.eMode.Wait){
			// m_LastMode is the mode that was active when ChangeMode opened the option menu, so
			// the menu returns there, whether play or shutter.
			ChangeMode(m_LastMode);
		}

		EBSingleton<GameUIMgr>.GetInstance().UpdateScoreExec();

		EBSingleton<CharaMgr>.GetInstance().PlayRhythmExec(false);
	}

	private void ViewCompleteExec()
	{
		if (EBSingleton<CompleteView>.GetInstance().isEnd)
		{
			// The view is marked done before the switch, so the PictBook case no longer redirects
			// and the picture book opens normally.
			GameMgr.doneCompleteView = true;
			SaveMgr.Save(false);
			ChangeMode(eMode.PictBook);
		}
	}

	/// <summary>
	/// ゲームのモードを変更
	/// </summary>
	/// <param name="Mode">Mode.</param>
	public void ChangeMode(eMode Mode)
	{
		// The previous mode is recorded on every call, including the nested call from the PictBook
		// case.
		m_LastMode = m_Mode;
		m_Mode = Mode;

		// The tutorial overlay shows only in the main mode.
		EBSingleton<TutorialUI>.GetInstance().SetDispEnable(Mode == eMode.GameMain);

		switch (Mode)
		{
		case eMode.GameMain:
			if (GameMgr.feverMode == eGameFeverMode.Rust)
			{
				GameCommonObject.PlayBGM(eGameBGM.Rust);
			} else {
				GameCommonObject.PlayBGM(eGameBGM.Main);
			}
			EBSingleton<CharaMgr>.GetInstance().gameObject.SetActive(true);
			EBSingleton<GameUIMgr>.GetInstance().scrollText.gameObject.SetActive(true);
			break;
		case eMode.Shutter:
			GameCommonObject.StopAllBGM();
			
			// The message goes out only the first time the shutter is reached with the first
			// tutorial undone; marking it done right after stops later game overs from sending it
			// again.
			if (GameMgr.isTutorialDone((int)OptionMenu.ePage.First) == false)
			{
				FoxPlugin.sendLtv(s_FoxEndTutorialID);
			}

			GameMgr.SetTutorialDone((int)OptionMenu.ePage.First);
			EBSingleton<TutorialUI>.GetInstance().DestroyUI();
			break;
		case eMode.PictBook:
			GameCommonObject.PlayBGM(eGameBGM.PictureBook);

			// A completed picture book not yet celebrated redirects to the completion scene. The
			// break skips the PictBook setup, which runs when ViewCompleteExec comes back here.
			if (GameMgr.doneCompleteView == false && PictureBookSaveDataMgr.isComplete)
			{
				ChangeMode(eMode.ViewComplete);
				break;
			}

			// Characters are hidden behind menu screens and shown again by the GameMain case.
			EBSingleton<CharaMgr>.GetInstance().gameObject.SetActive(false);

			//図鑑画面へ移行
			EBSingleton<PictureBook>.GetInstance().Create();
			break;
		case eMode.EquipmentMenu:
			GameCommonObject.PlayBGM(eGameBGM.PictureBook);
			EBSingleton<CharaMgr>.GetInstance().gameObject.SetActive(false);
			EBSingleton<EquipmentMenu>.GetInstance().Create();
			break;
		case eMode.ShopMenu:
			GameCommonObject.PlayBGM(eGameBGM.PictureBook);
			EBSingleton<CharaMgr>.GetInstance().gameObject.SetActive(false);
			EBSingleton<ShopMenu>.GetInstance().Create();
			break;
		case eMode.OptionMenu:
			GameCommonObject.PlayBGM(eGameBGM.PictureBook);
			EBSingleton<CharaMgr>.GetInstance().gameObject.SetActive(false);
			EBSingleton<OptionMenu>.GetInstance().CreateOptionMenu();
			break;
		case eMode.ViewComplete:
			EBSingleton<CompleteView>.GetInstance().Create();
			break;
		}
	}

	/// <summary>
	/// ゲーム終了時処理
	/// </summary>
	void OnApplicationQuit()
	{
		SaveMgr.Save(false);
	}

    /// <summary>
    /// ゲーム一時停止処理
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        // Saves only when the app goes to the background; resuming does not load anything.
        if (pauseStatus)
        {
            SaveMgr.Save(false);
        }
    }

	//メンバ変数

	/// <summary>
	/// ゲーム用のモード
	/// </summary>
	private eMode	m_Mode;
	private eMode	m_LastMode;

	private bool[] m_isPlaySE;

    /// <summary>
    /// 効果音を再生
    /// </summary>
    public void PlaySE(eGameSE SE, bool isNow = false)
    {
        // Update passes true to flush the queue; other callers queue by default.
        if(isNow)
        {	//今すぐ再生
            GameCommonObject.gameSoundMgr.PlaySE((int)eGameSoundBank.SE, (int)SE);
        }else{		//次のフレームで再生
            // The enum value indexes the flag array made in Awake.
            m_isPlaySE[(int)SE] = true;
        }
    }
}
