/*
 * Builds and runs the in-game HUD as a singleton. InitInstance creates the main UI, scroll text
 * and info prefabs, finds their parts by child name, swaps in English sprites when the language is
 * not Japanese, and wires up the two handle inputs and the menu buttons. Each frame, UpdateExec
 * moves the shown score and bonus digits toward their targets through SetNum, eases the gauge
 * masks through SetGauge, refreshes button states and the new-entry balloon, and keeps the fever
 * animations playing. Every other method uses the objects InitInstance caches, so InitInstance
 * must run first.
 */
using UnityEngine;

public class GameUIMgr : EBSingleton<GameUIMgr> {
	/// <summary>
	/// The order must match the child names Btn_01 to Btn_04 and the entries of s_BtnEN, because
	/// all three are indexed by the same loop counter; Max is the button count.
	/// </summary>
	public enum eButton {
		Equip,
		PictureBook,
		Shop,
		Setting,

		Max
	};

	public GameObject	GameMainUIPrefab;
	public GameObject	GameEventBonusUIPrefab;
	public GameObject	GameScroolTextPrefab;
	public GameObject	GameFeverLevelUp;
	public GameObject	GameFeverLevelDown;
	public GameObject	GameFeverGameModeObj;
	public GameObject	InfoPrefab;

	GameObject	m_GameMainUIObj;
	GameObject	m_GameEventBonusUIObj;

	/// <summary>
	/// Mask sprites whose y scale shows each gauge; the matching Scl fields keep the prefab scale
	/// that every later rate multiplies.
	/// </summary>
	tk2dSprite	m_RhythmGaugeSprite;
	tk2dSprite	m_FerverGoodGaugeSprite;
	tk2dSprite	m_FerverBadGaugeSprite;
	Vector3		m_RhythmGaugeScl;
	Vector3		m_FerverGoodGaugeScl;
	Vector3		m_FerverBadGaugeScl;

	/// <summary>
	/// -1 never equals a real score, so the first SetScore always redraws the digits.
	/// </summary>
	int			m_DispScore				= -1;
	int			m_DispScoreBase			=  0;
	/// <summary>
	/// Starts at -1, which keeps the bonus panel hidden. The first UpdateScoreExec then animates -1
	/// up to 0 in one step and settles at 0.
	/// </summary>
	int			m_DispEventBonus		= -1;
	float		m_RhythmGaugeRate		=  0f;
	float		m_FerverGoodGaugeRate	=  1f;
	float		m_FerverBadGaugeRate	=  1f;

	/// <summary>
	/// -1 is never a real count, so the first UpdateBalloon always redraws the balloon.
	/// </summary>
	int			m_NewPictNum			= -1;

	GameObject	m_PRRecoverObj;
	int			m_PRRecoverTime = -1;

	GameObject	m_Info;

	GameObject	m_FeverLightObj;
	GameObject	m_FeverLightObj2;
	GameObject	m_RhythmLighyObj;
	GameObject	m_RhythmLighyObj2;
	GameObject	m_BackTitleObj;

	TextScroll	m_Scroll;
	/// <summary>
	/// Public, but InitInstance replaces the array with newly built buttons.
	/// </summary>
	public CommonUIButton[]		m_Button;
	public CommonUIButton		m_BackTitleBtn;

	// 温熱操作
	private HandleInput m_HotHandle;
	// 冷水操作
	private HandleInput m_ColdHandle;

	// 言語テーブル
	static string[] s_BtnEN = { "En_Text_Set", "En_Text_Book", "En_Text_Shop", "En_Text_Option" };

	public TextScroll scrollText { get { return(m_Scroll); } }

	/// <summary>
	/// Parents each created object to this singleton or to the main UI. Mask base scales are read
	/// before any gauge code changes them. CalcSAR runs only after the scroll and info objects
	/// exist, because it moves both.
	/// </summary>
	protected override void InitInstance() {
		m_GameMainUIObj = Instantiate(GameMainUIPrefab) as GameObject;
		m_GameMainUIObj.transform.parent	= transform;
		{
			// The English sprite swaps look up parts under these gauge roots, so the roots must
			// exist in the main UI prefab.
			GameObject	FeverGauge	= Util.FindChild(m_GameMainUIObj, "Gauge_Hyouka");
			GameObject	RhythmGauge	= Util.FindChild(m_GameMainUIObj, "Gauge_Kyakuashi");
			// 客足回復
			m_PRRecoverObj	= Util.FindChild(m_GameMainUIObj, "Kyakuashi_Zenkai");
			if (AllText.isJP == false) {
				GameCommonObject.SetEnSprite	(Util.FindChild(FeverGauge,    "Gauge_01"), GameCommonObject.eEnUIType.Common, "En_Gauge_Good-Bad");
				GameCommonObject.SetEnSprite	(Util.FindChild(RhythmGauge,   "Gauge_01"), GameCommonObject.eEnUIType.Common, "En_Gauge_Kyakuashi");
				GameCommonObject.SetEnSprite	(Util.FindChild(m_PRRecoverObj,"Text01"  ), GameCommonObject.eEnUIType.Common, "En_Kyakuashi_Text01");
				GameCommonObject.SetEnSprite	(Util.FindChild(m_PRRecoverObj,"Text02"  ), GameCommonObject.eEnUIType.Common, "En_Kyakuashi_Text02");
				{
					GameObject	ScoreBase	= Util.FindChild(m_GameMainUIObj, "Score");
					GameCommonObject.SetEnSprite	(Util.FindChild(ScoreBase,     "Score"   ), GameCommonObject.eEnUIType.Common, "En_Game_TextScore");
				}
			}
		}
		// 温熱ハンドリング初期化
		m_HotHandle = Util.FindChild(m_GameMainUIObj, "Btn_Oyu").AddComponent<HandleInput>();
		m_HotHandle.Create(false);

		// 冷水ハンドリング初期化
		m_ColdHandle = Util.FindChild(m_GameMainUIObj, "Btn_Mizu").AddComponent<HandleInput>();
		m_ColdHandle.Create(true);

		// The event bonus UI is created under the Link_Bonus anchor, so it moves with the main UI.
		m_GameEventBonusUIObj		= Util.CreateChild(Util.FindChild(m_GameMainUIObj, "Link_Bonus"), GameEventBonusUIPrefab, Vector3.zero); 

		m_RhythmGaugeSprite			= Util.FindChild(m_GameMainUIObj, "Mask_01")	.GetComponent<tk2dSprite>();
		m_FerverGoodGaugeSprite		= Util.FindChild(m_GameMainUIObj, "Mask_Good")	.GetComponent<tk2dSprite>();
		m_FerverBadGaugeSprite		= Util.FindChild(m_GameMainUIObj, "Mask_Bad")	.GetComponent<tk2dSprite>();
		m_FeverLightObj				= Util.FindChild(Util.FindChild(m_GameMainUIObj, "Gauge_Hyouka"), "Light");
		m_FeverLightObj2			= Util.FindChild(Util.FindChild(m_GameMainUIObj, "Gauge_Hyouka"), "LightTop");
		m_RhythmLighyObj			= Util.FindChild(Util.FindChild(m_GameMainUIObj, "Gauge_Kyakuashi"), "Light");
		m_RhythmLighyObj2			= Util.FindChild(Util.FindChild(m_GameMainUIObj, "Gauge_Kyakuashi"), "LightTop");
		// These values are the 100% sizes: SetGauge sets y to the base y times the rate and leaves
		// x and z alone.
		m_RhythmGaugeScl			= m_RhythmGaugeSprite	.scale;
		m_FerverGoodGaugeScl		= m_FerverGoodGaugeSprite.scale;
		m_FerverBadGaugeScl			= m_FerverBadGaugeSprite.scale;

		// The y offset applied here is replaced when CalcSAR sets the scroll height from the GUI
		// size.
		GameObject	Obj = Instantiate(GameScroolTextPrefab) as GameObject;
			Obj.transform.parent	= transform;
		m_Scroll					= Obj.GetComponent<TextScroll>();
		Vector3	ScrPos				= Obj.transform.position;
			ScrPos.y				-= 0.29f;
			Obj.transform.position	= ScrPos;

		m_Info						= Instantiate(InfoPrefab) as GameObject;
		m_Info.transform.parent		= m_GameMainUIObj.transform;

		// セーフエリア倍率計算
		CalcSAR();

		// ボタン
		m_Button = new CommonUIButton[ (int)(eButton.Max) ];
		// Button i is the child Btn_0(i+1); for example, Equip (0) is Btn_01, the object UpdateBtn
		// dims during fever.
		for (int i = 0; i < (int)(eButton.Max); ++i) {
			GameObject	BtnObj	= Util.FindChild(m_GameMainUIObj, "Btn_0" + (i+1));
				GameObject	UVObj	= Util.FindChild(BtnObj, "Btn_Normal");

			if (AllText.isJP == false) {
				GameCommonObject.SetEnSprite(Util.FindChild(BtnObj, "Btn_Text"), GameCommonObject.eEnUIType.Common, s_BtnEN[i]);
			}

			m_Button[i]				= new CommonUIButton();
			m_Button[i].CreateFlashAnim(EBSingleton<CameraMgr>.GetInstance().GUICamera, UVObj, BtnObj);
		}

		// タイトルに戻る
		m_BackTitleObj				= Util.FindChild(m_GameMainUIObj, "Btn_Title");
		m_BackTitleBtn				= new CommonUIButton();
			m_BackTitleBtn.CreateSimple(EBSingleton<CameraMgr>.GetInstance().GUICamera, m_BackTitleObj);

		// The score and gauges are synced straight to the stored values, with no animation, only
		// when save data is loaded.
		if (SaveMgr.saveData != null) {
			SetScoreForce(GameMgr.score);
			SetGaugeForce(SaveMgr.saveData.PlayRhythm, GameMgr.fever);
		}
	}

	// ベース加算機能
	public void AddDispScore(int Add) {
		// Only the target moves here; UpdateScoreExec then counts the shown digits toward it. The
		// target is capped at 999999 even though the score row has seven digits.
		m_DispScoreBase += Add;
		if (999999 < m_DispScoreBase) {
			m_DispScoreBase = 999999;
		}
	}

	/// <summary>
	/// Holds whether the last UpdateBtn saw normal time (no event and no fever); isButtonDown reads
	/// it to block Equip.
	/// </summary>
	bool	m_EquipBtnEnable	= true;
	public bool isButtonDown(eButton Btn) {
		if( Btn == eButton.Equip && (!m_EquipBtnEnable) )	return false;	// FEVER中は装備ボタンは押せない
		// The select sound plays only on a hit, so a blocked Equip press makes no sound.
		bool ret = m_Button[ (int)(Btn) ].HitCheck(false, true);
		if( ret ){
			EBSingleton<GameMain>.GetInstance().PlaySE( eGameSE.SelectBig, false);
		}
		return ret;
	}

	public bool isTitleBtnDown() {
		bool ret = m_BackTitleBtn.HitCheck(false, true);
		if( ret ){
			EBSingleton<GameMain>.GetInstance().PlaySE( eGameSE.SelectBig, false);
		}
		return ret;
	}

	/// <summary>
	/// Score, then gauges, buttons, balloon and fever; each step reads game state directly, so the
	/// order only changes which frame a change first shows in.
	/// </summary>
	public void UpdateExec() {
		UpdateScoreExec();
		UpdateGauge();
		UpdateBtn();
		UpdateBalloon();
		UpdateFever();
	}

	void UpdateBalloon() {
		int	NewCount	= PictureBookSaveDataMgr.GetNewCount();
		// The sprites are touched only when the count changes, which avoids a child search every
		// frame.
		if (m_NewPictNum != NewCount) {
			Util.FindChild(m_GameMainUIObj, "New").SetActive(0 < NewCount);
			if (0 < NewCount) {
				Util.FindChild(m_GameMainUIObj, "New_No01").SetActive(false);
				Util.FindChild(m_GameMainUIObj, "New_No02").SetActive(false);
				Util.FindChild(m_GameMainUIObj, "New_No03").SetActive(false);
				Util.FindChild(m_GameMainUIObj, "New_No04").SetActive(false);
				Util.FindChild(m_GameMainUIObj, "New_No05").SetActive(false);

				// Counts from 10 up use the two digit slots New_No05 and New_No04. Counts up to 9
				// use the single slot New_No02.
				if (9 < NewCount) {
					GameObject[]	NewNoObj	= { Util.FindChild(m_GameMainUIObj, "New_No05"), Util.FindChild(m_GameMainUIObj, "New_No04") };
					Util.CommonSetNum(NewNoObj,	"Game_Bonus", 2, NewCount);
				}
				else {
					GameObject[]	NewNoObj	= { Util.FindChild(m_GameMainUIObj, "New_No02") };
					Util.CommonSetNum(NewNoObj,	"Game_Bonus", 1, NewCount);
				}
			}

			m_NewPictNum = NewCount;
		}
	}

	void UpdateBtn() {
		for (int i = 0; i < (int)(eButton.Max); ++i) {
			m_Button[i].Exec(Time.deltaTime);
		}
		m_BackTitleBtn.Exec(Time.deltaTime);

		// FEVERもイベントも無い通常時か判定
		bool isNormalTime = ((EBSingleton<MapMgr>.GetInstance().eventType == eGameEventType.Normal) && (EBSingleton<MapMgr>.GetInstance().feverMode == eGameFeverMode.None)) ? true : false;

		//FEVER中に装備ボタンを押下不可にする
		if ( m_EquipBtnEnable && (!isNormalTime) ) {	// EQ可能だったのにFEVERになった（FEVERの直後）
			// The dimming runs only on the frame normal time ends, and the next branch only on the
			// frame it returns, because m_EquipBtnEnable still holds the previous frame's state.
			var obj						= Util.FindChild(this.gameObject, "Btn_01");
			tk2dSprite uvBtnSprite = Util.FindChild(obj, "Btn_Normal").GetComponent<tk2dSprite>();
			tk2dSprite txtBtnSprite = Util.FindChild(obj, "Btn_Text").GetComponent<tk2dSprite>();

			uvBtnSprite.color = new Color( 1f, 1f, 1f, 0.5f );
			txtBtnSprite.color = new Color( 1f, 1f, 1f, 0.5f );

		} else if ( (!m_EquipBtnEnable) && isNormalTime ) {	// EQ不可でFEVERが終わった（FEVER明け）
			var obj						= Util.FindChild(this.gameObject, "Btn_01");
			tk2dSprite uvBtnSprite = Util.FindChild(obj, "Btn_Normal").GetComponent<tk2dSprite>();
			tk2dSprite txtBtnSprite = Util.FindChild(obj, "Btn_Text").GetComponent<tk2dSprite>();

			uvBtnSprite.color = new Color( 1f, 1f, 1f, 1f );
			txtBtnSprite.color = new Color( 1f, 1f, 1f, 1f );

		}

		// Hidden every frame, then shown only in Shutter mode while the game-over screen is in
		// Select or UseCheck.
		m_BackTitleObj.SetActive(false);
		if (EBSingleton<GameMain>.GetInstance().mode == GameMain.eMode.Shutter) {
			if ((EBSingleton<GameOver>.GetInstance().mode == GameOver.eMode.Select) || (EBSingleton<GameOver>.GetInstance().mode == GameOver.eMode.UseCheck)) {
				m_BackTitleObj.SetActive(true);
			}
		}

		m_EquipBtnEnable = isNormalTime;	// 最後に必ず通常時か入れる（MapMgrの呼ぶ順関係でMapMgrが後になることもあるためここで値をとる）
	}

	// Score更新
	public void UpdateScoreExec() {
		// The panel shows only while the value is above zero. SetNum counts the shown bonus down
		// to 0, so a bonus appears, runs down within about a second, and the panel hides.
		m_GameEventBonusUIObj.SetActive(0 < m_DispEventBonus);
		m_DispEventBonus = SetNum(m_GameEventBonusUIObj, "Bonus_0", "Game_Bonus", ref m_BonusTimer, 5, 0, m_DispEventBonus, true);
		SetScore(m_DispScoreBase);
	}

	/// <summary>
	/// GetGuiSize scales vertical layout: the scroll gets a fixed height times the size, each
	/// direct child of the main UI has its y multiplied, and the info object is scaled uniformly
	/// and drawn at z -11.
	/// </summary>
	void CalcSAR() {
		float	Size = CameraMgr.GetGuiSize();
		// Scroll
		{
			Vector3	Pos	= m_Scroll.transform.position;
			Pos.y = 0.7076778f * Size;
			m_Scroll.transform.position = Pos;
		}
		// Main
		for (int i = 0; i < m_GameMainUIObj.transform.childCount; ++i) {
			Vector3	Pos	= m_GameMainUIObj.transform.GetChild(i).transform.position;
				Pos.y *= Size;
				m_GameMainUIObj.transform.GetChild(i).transform.position = Pos;
		}
		// Info
		{
			m_Info.transform.localScale	= new Vector3(Size, Size, Size);
			Vector3	Pos	= m_Info.transform.position;
				Pos.z = -11;
				m_Info.transform.position = Pos;
		}
	}

	// Gauge更新
	public void SetGaugeForce(float PlayRhythm, float Fever) {
		{
			// Writes the rate and draws it at once, because SetGauge does no easing when the shown
			// rate already equals the target. Example: PlayRhythm at half of PlayRhythmMax gives a
			// rate of 0.5.
			m_RhythmGaugeRate = 1f - PlayRhythm / CharaMgr.PlayRhythmMax;
			SetGauge(m_RhythmGaugeSprite, m_RhythmGaugeScl, m_RhythmGaugeRate, m_RhythmGaugeRate);
		}
		{
			// Reads GameMgr.fever, not the Fever parameter. Example: fever 30 gives 0.7; fever -30
			// gives 1.3, which is capped to 1, so only one side's mask ever drops below 1.
			m_FerverGoodGaugeRate = 1f - GameMgr.fever / 100f;
			if (1f < m_FerverGoodGaugeRate) {
				m_FerverGoodGaugeRate = 1f;
			}
			SetGauge(m_FerverGoodGaugeSprite, m_FerverGoodGaugeScl, m_FerverGoodGaugeRate, m_FerverGoodGaugeRate);
		}
		{
			// Mirror of the good side: fever -30 gives 0.7; fever 30 gives 1.3, which is capped to
			// 1.
			m_FerverBadGaugeRate  = 1f - GameMgr.fever / -100f;
			if (1f < m_FerverBadGaugeRate) {
				m_FerverBadGaugeRate = 1f;
			}
			SetGauge(m_FerverBadGaugeSprite, m_FerverBadGaugeScl, m_FerverBadGaugeRate, m_FerverBadGaugeRate);
		}
		// 客足回復
		if (EBSingleton<GameMain>.GetInstance().mode == GameMain.eMode.Shutter) {
			// The three slots Time_03, Time_02 and Time_01 show the recovery wait as up to three
			// digits.
			m_PRRecoverObj.SetActive(true);
			// The digits are redrawn only when the wait value changes. GameMain mode resets this to
			// -1, so the next Shutter phase always redraws.
			if ( m_PRRecoverTime != EBSingleton<CharaMgr>.GetInstance().playRhythmRecoverWait ) {
					m_PRRecoverTime = EBSingleton<CharaMgr>.GetInstance().playRhythmRecoverWait;

				GameObject[]	Obj	= { Util.FindChild(m_PRRecoverObj, "Time_03"),
										Util.FindChild(m_PRRecoverObj, "Time_02"),
										Util.FindChild(m_PRRecoverObj, "Time_01") };
				Util.CommonSetNum(Obj, "Game_Bonus", 3, m_PRRecoverTime);
			}
		}
		else if (EBSingleton<GameMain>.GetInstance().mode == GameMain.eMode.GameMain) {
			m_PRRecoverTime = -1;
			m_PRRecoverObj.SetActive(false);
		}
	}
	/// <summary>
	/// Eases the gauges toward the live values from CharaMgr and GameMgr instead of snapping to
	/// them as SetGaugeForce does.
	/// </summary>
	void UpdateGauge() {
		// The fever lights come on at fever 80 or above; the rhythm lights come on when rhythm is
		// below 20% of the maximum, except in Shutter mode.
		m_FeverLightObj.SetActive((80f <= GameMgr.fever));
		m_FeverLightObj2.SetActive((80f <= GameMgr.fever));
		if (EBSingleton<GameMain>.GetInstance().mode == GameMain.eMode.Shutter) {
			m_RhythmLighyObj.SetActive(false);
			m_RhythmLighyObj2.SetActive(false);
		}
		else {
			m_RhythmLighyObj.SetActive((EBSingleton<CharaMgr>.GetInstance().playRhythm / CharaMgr.PlayRhythmMax < 0.2f));
			m_RhythmLighyObj2.SetActive((EBSingleton<CharaMgr>.GetInstance().playRhythm / CharaMgr.PlayRhythmMax < 0.2f));
		}
		// The eased value is stored back, so the next frame continues from where this one stopped.
		m_RhythmGaugeRate = SetGauge(m_RhythmGaugeSprite, m_RhythmGaugeScl, m_RhythmGaugeRate, 1f - EBSingleton<CharaMgr>.GetInstance().playRhythm / CharaMgr.PlayRhythmMax);
		// When fever changes sign, the side that was in use eases back to 1 before the new side
		// starts to move. Example: fever goes from -20 to +10, so the bad mask rises from 0.8 to 1
		// while the good mask is held at 1, and only then does the good mask ease toward 0.9.
		if (0f < GameMgr.fever) {
			if (m_FerverBadGaugeRate == 1f) {
				m_FerverGoodGaugeRate = SetGauge(m_FerverGoodGaugeSprite, m_FerverGoodGaugeScl, m_FerverGoodGaugeRate, 1f - GameMgr.fever / 100f);
				m_FerverBadGaugeRate  = SetGauge(m_FerverBadGaugeSprite , m_FerverBadGaugeScl , 1f, 1f);
			}
			else {
				m_FerverGoodGaugeRate = SetGauge(m_FerverGoodGaugeSprite, m_FerverGoodGaugeScl, 1f, 1f);
				m_FerverBadGaugeRate  = SetGauge(m_FerverBadGaugeSprite , m_FerverBadGaugeScl , m_FerverBadGaugeRate, 1f);
			}
		}
		else if (GameMgr.fever < 0f) {
			if (m_FerverGoodGaugeRate == 1f) {
				m_FerverBadGaugeRate  = SetGauge(m_FerverBadGaugeSprite , m_FerverBadGaugeScl , m_FerverBadGaugeRate, 1f - GameMgr.fever / -100f);
				m_FerverGoodGaugeRate = SetGauge(m_FerverGoodGaugeSprite, m_FerverGoodGaugeScl, 1f, 1f);
			}
			else {
				m_FerverGoodGaugeRate = SetGauge(m_FerverGoodGaugeSprite, m_FerverGoodGaugeScl, m_FerverGoodGaugeRate, 1f);
				m_FerverBadGaugeRate  = SetGauge(m_FerverBadGaugeSprite , m_FerverBadGaugeScl , 1f, 1f);
			}
		}
		else {
			// At zero fever both masks ease back to 1.
			m_FerverGoodGaugeRate = SetGauge(m_FerverGoodGaugeSprite, m_FerverGoodGaugeScl, m_FerverGoodGaugeRate, 1f);
			m_FerverBadGaugeRate  = SetGauge(m_FerverBadGaugeSprite , m_FerverBadGaugeScl , m_FerverBadGaugeRate, 1f);
		}
		// 客足回復
		if (EBSingleton<GameMain>.GetInstance().mode == GameMain.eMode.Shutter) {
			// Same recovery display as in SetGaugeForce, so either path keeps the Shutter timer up
			// to date.
			m_PRRecoverObj.SetActive(true);
			if (m_PRRecoverTime != EBSingleton<CharaMgr>.GetInstance().playRhythmRecoverWait) {
				m_PRRecoverTime = EBSingleton<CharaMgr>.GetInstance().playRhythmRecoverWait;

				GameObject[]	Obj	= { Util.FindChild(m_PRRecoverObj, "Time_03"),
										Util.FindChild(m_PRRecoverObj, "Time_02"),
										Util.FindChild(m_PRRecoverObj, "Time_01") };
				Util.CommonSetNum(Obj, "Game_Bonus", 3, m_PRRecoverTime);
			}
		}
		else if (EBSingleton<GameMain>.GetInstance().mode == GameMain.eMode.GameMain) {
			m_PRRecoverTime = -1;
			m_PRRecoverObj.SetActive(false);
		}
	}

	GameObject	m_FeverLvUpDownObj;
	GameObject	m_FeverGameModeObj;
	int			m_FeverGameModeStep;

	/// <summary>
	/// Removes the level up or down popup once its animation ends, and replays the fever banner
	/// whenever its animation stops.
	/// </summary>
	void UpdateFever() {
		// FeverLevelUp
		if (m_FeverLvUpDownObj != null) {
			var	ani	= m_FeverLvUpDownObj.GetComponent<Animation>();
			if (ani.isPlaying == false) {
				Util.SafeDestroy(ref m_FeverLvUpDownObj);
			}
		}

		if (m_FeverGameModeObj != null) {
			if (m_FeverGameModeObj.animation.isPlaying == false) {
				// m_FeverStep picks the loop: steps 0 to 2 use Fever, step 3 uses Fever02, and
				// anything higher uses Fever03. Each loop matches the FeverLight intro that
				// FeverTempOrderCreate chose.
				switch (m_FeverStep) {
				case 0:			// フィーバーレベルで切り替え
				case 1:
				case 2:
					m_FeverGameModeObj.animation.Play("Fever");
					break;
				case 3:
					m_FeverGameModeObj.animation.Play("Fever02");
					break;
				default:
					m_FeverGameModeObj.animation.Play("Fever03");
					break;
				}
			}
		}
	}
	/// <summary>
	/// Both references are cleared, so a later FeverTempOrderCreate builds a new banner.
	/// </summary>
	public void DestroyFeverUI() {
		Util.SafeDestroy(ref m_FeverGameModeObj);
		Util.SafeDestroy(ref m_FeverLvUpDownObj);
	}

	int	m_FeverStep	= 0;
	public void FeverLvChangeCreate(bool isUp) {
		// The previous popup is destroyed first, so at most one level change popup exists at a
		// time.
		Util.SafeDestroy(ref m_FeverLvUpDownObj);
		if (isUp) {
			m_FeverLvUpDownObj = Instantiate(GameFeverLevelUp) as GameObject;
			if (AllText.isJP == false) {
				GameCommonObject.SetEnSprite(Util.FindChild(m_FeverLvUpDownObj, "FeverLvUP"), GameCommonObject.eEnUIType.PictureBook, "En_Game_FeverLVUP");
			}
		}
		else {
			m_FeverLvUpDownObj = Instantiate(GameFeverLevelDown) as GameObject;
			if (AllText.isJP == false) {
				GameCommonObject.SetEnSprite(Util.FindChild(m_FeverLvUpDownObj, "FeverLVDown"), GameCommonObject.eEnUIType.PictureBook, "En_Game_FeverLVDown");
			}
		}
	}
	/// <summary>
	/// Does nothing while a banner already exists, so Step and isHot from later calls are ignored
	/// until DestroyFeverUI runs.
	/// </summary>
	public void FeverTempOrderCreate(bool isHot, int Step) {
		if (m_FeverGameModeObj == null) {
			m_FeverGameModeStep	= 0;
			m_FeverGameModeObj	= Instantiate(GameFeverGameModeObj) as GameObject;

			// The prefab's default animation is stopped so the intro for this step starts cleanly.
			// When the intro ends, UpdateFever switches to the loop.
			m_FeverGameModeObj.animation.Stop();
			m_FeverStep	= Step;
			switch (m_FeverStep) {
			case 0:			// フィーバーレベルで切り替え
			case 1:
			case 2:
				m_FeverGameModeObj.animation.Play("FeverLight");
				break;
			case 3:
				m_FeverGameModeObj.animation.Play("FeverLight02");
				break;
			default:
				m_FeverGameModeObj.animation.Play("FeverLight03");
				break;
			}

			// In Japanese only the hot variant swaps its sprite; cold keeps the sprite the prefab
			// has.
			if (AllText.isJP) {
				if (isHot) {
					tk2dSprite	Spr = Util.FindChild(m_FeverGameModeObj, "Fever").GetComponent<tk2dSprite>();
					Spr.spriteId	= Util.SearchSpriteID(Spr, "Game_FeverOyu");
				}
			}
			else {
				if (isHot) {
					GameCommonObject.SetEnSprite(Util.FindChild(m_FeverGameModeObj, "Fever"), GameCommonObject.eEnUIType.PictureBook, "En_Game_FeverOyu");
				}
				else {
					GameCommonObject.SetEnSprite(Util.FindChild(m_FeverGameModeObj, "Fever"), GameCommonObject.eEnUIType.PictureBook, "En_Game_FeverMizu");
				}
			}
		}
	}

	// Score更新
	float		m_BonusTimer	= 0f;
	/// <summary>
	/// Separate timers passed by ref let the score and bonus animations run independently. SetNum
	/// resets a timer to 0 once its display reaches the target.
	/// </summary>
	float		m_ScoreTimer	= 0f;
	/// <summary>
	/// Returns the value now shown, which the caller stores and passes back as DispNum on the next
	/// frame. With isAnim false, or once Timer reaches 1, it jumps straight to the target.
	/// </summary>
	int SetNum(GameObject Obj, string PaneBaseName, string SpriteBaseName, ref float Timer, int Digit, int Num, int DispNum, bool isAnim = false) {
		// The largest value that fits: Digit 7 gives 9999999 and Digit 5 gives 99999.
		int	FillNum	= Mathf.FloorToInt(Mathf.Pow(10, Digit)) - 1;
		if (FillNum <= Num) {
			Num	= FillNum;
		}
		int	DispScore	= Num;
		if (DispNum != Num) {
			if (isAnim == true && Timer < 1f) {
				int	Fugou	= -1;
				if (DispNum < Num) {
					Fugou	= 1;
				}
				// １フレームに入る分を足す
				float	Sa	= Mathf.Abs(Num - DispNum);
				// The step is the remaining gap divided by the time left in a one-second window,
				// rounded up so each frame moves at least 1. Example: a gap of 50 at Timer 0 with
				// a frame of 0.016 s gives ceil(0.8), which is 1.
				int		Add	= Mathf.CeilToInt((Sa / (1f - Timer)) * Time.deltaTime);	// 1/sec
				DispScore	= DispNum + (Add * Fugou);
				if (Fugou == 1 && Num < DispScore) {
					DispScore	= Num;
				}
				if (Fugou == -1) {
					if (DispScore < Num) {
						DispScore	= Num;
					}
					if (DispScore < 0) {
						DispScore	= 0;
					}
				}
				Num			= DispScore;
				Timer		+= Time.deltaTime;
			}
			// The digits are written only when the shown value differs from the target, so a
			// steady score costs no sprite updates.
			Util.CommonSetNum(Obj, PaneBaseName, SpriteBaseName, Digit, Num);
			DispNum	= Num;
		}
		else {
			Timer	= 0f;
		}
		return(DispNum);
	}
	void SetScore(int Num) {
		m_DispScore	= SetNum(m_GameMainUIObj, "Score_0", "Game_ScoreNo", ref m_ScoreTimer, 7, Num, m_DispScore, true);
	}
	/// <summary>
	/// Passing Num - 1 as the shown value forces a redraw, and isAnim defaults to false, so the
	/// digits jump to Num. The base is set too, so later SetScore calls do not animate back.
	/// </summary>
	public void SetScoreForce(int Num) {
		m_DispScore		= SetNum(m_GameMainUIObj, "Score_0", "Game_ScoreNo", ref m_ScoreTimer, 7, Num, Num - 1);
		m_DispScoreBase	= Num;
	}

	// ゲージ更新
	float SetGauge(tk2dSprite Sprite, Vector3 BaseScl, float DispRate, float Rate) {
		// Moves DispRate toward Rate by 3 per second without overshooting. Example: from 0.5
		// toward 1 with a frame of 0.02 s gives 0.56; a full 0-to-1 change takes about a third of
		// a second.
		if (DispRate < Rate) {
			DispRate	+= 3 * Time.deltaTime;
			if (Rate < DispRate)	DispRate	= Rate;
		}
		else if (Rate < DispRate) {
			DispRate	-= 3 * Time.deltaTime;
			if (Rate > DispRate)	DispRate	= Rate;
		}
		Vector3	Scl	= BaseScl;
			Scl.y	= BaseScl.y * DispRate;
		Sprite.scale	= Scl;
		return(DispRate);
	}

	// イベントボーナス
	public void SetEventBonus(int Num) {
		// Only stores the value; UpdateScoreExec shows it and counts it down.
		m_DispEventBonus = Num;
	}

	/// <summary>
	/// Forwards the update to both handle inputs, hot first, then cold.
	/// </summary>
	public void HandleUpdate() {
		m_HotHandle.HandleUpdate();
		m_ColdHandle.HandleUpdate();
	}

	public void HandleRotForceUpdate() {
		m_HotHandle.HandleRotForceUpdate();
		m_ColdHandle.HandleRotForceUpdate();
	}
}
