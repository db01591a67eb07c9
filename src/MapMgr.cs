/*
 * Builds the bath stage's visuals (map, faucets, water streams and element gimmick, chosen by
 * equipment levels) and then recolors and animates them from bath temperature and faucet flow.
 * Create instantiates the map, faucets and gimmick and runs one temperature and flow pass. After
 * that, UpdateExec must run every frame: temperature, then faucets, then event, fever and gimmick
 * steps. SetEvent and SetFever only record a new state and spawn an effect; EventExec and
 * FeverExec advance it over later frames through shared timers. FeverExec rebuilds the map and
 * gimmick partway through, which re-finds the child objects the per-frame steps use.
 */
using UnityEngine;

public class MapMgr : EBSingleton<MapMgr>
{
	//変更前と変更後で対応する要素をおなじ番号にする
	private enum eEffect
	{
		/// <summary>
		/// SetFever casts these values to indices into m_MapFeverEffectPrefab, so that array's
		/// order must be fever-in, back-to-normal, rust-in.
		/// </summary>
		ChangeFever = 0,	//変更前：ノーマル	変更後：フィーバー
		BackNormal,			//変更前：フィーバー	変更後：ノーマル
		ChangeRust,			//変更前：ノーマル	変更後：錆
	};
	
	//フィーバーゲージによる浴槽
	public GameObject[] m_MapEventPrefab;

	//お風呂マップ(LV1.2.3）
	public GameObject[] m_NormalMapPrefab;
	/// <summary>
	/// Like m_NormalMapPrefab, CreateMap indexes this by EquipmentMgr.bathLV, and a fever or rust
	/// switch keeps the same level, so all three map arrays need a slot for every bath level in
	/// use.
	/// </summary>
	public GameObject[] m_RustMapPrefab;
	public GameObject[] m_FeverMapPrefab;

	/// <summary>
	/// Indexed by the eEffect values in SetFever, so it needs at least three entries.
	/// </summary>
	public GameObject[] m_MapFeverEffectPrefab;

	//お湯のオブジェ
	public GameObject[] m_ColdWaterPrefab;
	/// <summary>
	/// Both water arrays are indexed by EquipmentMgr.faucetLV. Each prefab must contain a
	/// "sibuki_loc" child, plus "mizu01" at level 0 or "hunsui01" at higher levels. The boiling
	/// prefab also needs "yugeLv1" to "yugeLv3".
	/// </summary>
	public GameObject[] m_BoilingWaterPrefab;

	/// <summary>
	/// CheckBathTemp indexes this with m_Mode - 2, so its three entries serve temperature bands 2,
	/// 3 and 4.
	/// </summary>
	public GameObject[] m_SteamPrefab;
	/// <summary>
	/// Spawned only when a rust transition swaps the map; removed on every later swap.
	/// </summary>
	public GameObject m_GokiPrefab;

	//蛇口
	public GameObject[] m_ColdFaucetPrefab;
	/// <summary>
	/// Indexed by EquipmentMgr.faucetLV; level 4 prefabs must contain a "lion_eye" child, which
	/// CheckWaterHandle switches on and off.
	/// </summary>
	public GameObject[] m_BoilingFaucetPrefab;

	//エレメント
	public GameObject[] m_GimmickPrefab;
	/// <summary>
	/// A null slot here is allowed: CreateGimmick then falls back to the normal gimmick prefab even
	/// during fever.
	/// </summary>
	public GameObject[] m_GimmickFeverPrefab;

	private GameObject m_BoilingWaterObj;		//熱い水オブジェクト
	private GameObject m_ColdWaterObj;			//冷たい水オブジェクト
	/// <summary>
	/// Slot i is the steam for flow band i (0 to 2), and CheckWaterHandle keeps at most one of them
	/// active.
	/// </summary>
	private GameObject[] m_BoilingWaterSteamObj;//水蒸気関連のオブジェ群

	private GameObject m_HotLv2;				//温度Lv2のエフェクト(火)
	private GameObject m_ColdLv2;				//温度Lv2のエフェクト(氷)
	private GameObject[] m_WallObj;				//壁（風呂マップ）

	private GameObject m_MapObj;				//お風呂マップオブジェクト
	private GameObject m_SteamObj;				//水蒸気のエフェクト

	private GameObject m_MapEventObj;			//フィーバーゲージによる浴槽オブジェ

	private GameObject m_FeverEffectObj;		//フィーバーオブジェクト

	private GameObject m_BathWater;				//お風呂のお湯
	private GameObject m_BathWater2;   			//2面持ちのお風呂のお湯

	private GameObject m_GokiObj;				//錆モード演出用ゴキブリ

	//蛇口関連
	private GameObject m_ColdFaucetObj;			//冷水の蛇口
	private GameObject m_BoilingFaucetObj;		//おゆの蛇口

	private GameObject m_ColdFaucetEye;     	//冷水蛇口
	private GameObject m_BoilingFaucetEye;  	//熱湯蛇口
	private GameObject m_GimmickObj; 			//エレメントのオブジェ
	private bool m_isGimmickFever;				//フィーバーモード中のエレメントオブジェのフラグ

	/// <summary>
	/// Both faucet modes start at -1, which also means no flow, so the first CheckWaterHandle with
	/// any flow counts as a change.
	/// </summary>
	private int m_ColdWaterMode = -1;			//0:弱 1:中 2:強
	private int m_BoilingWaterMode = -1;		//0:弱 1:中 2:強
	/// <summary>
	/// Despite the note, CheckBathTemp fills this with a temperature band from 0 to 4. The initial
	/// -1 matches no band, so the first check always counts as a change. mapMode exposes it.
	/// </summary>
	private int m_Mode = -1;					//0:風呂LV1 1:風呂LV2 2:風呂LV3
	private eGameEventType m_EventType = eGameEventType.Normal;
	/// <summary>
	/// Zeroed by SetEvent; EventExec treats a value of zero or below as the first frame of an
	/// event.
	/// </summary>
	private float m_EventTimer;					//フィーバーゲージなどの演出タイマー

	private eGameFeverMode m_FeverMode;			//フィーバーモード
	private float m_FeverTimer;					//フィーバー演出タイマー
	/// <summary>
	/// Stays false until FeverExec has swapped the map for the current transition, which makes the
	/// swap happen once per SetFever.
	/// </summary>
	private bool m_FeverChangedWall;			//フィーバー演出で浴槽を変更したフラグ

	/// <summary>
	/// Ice tint, ramped between black and 160/255 grey by WaterColdExec.
	/// </summary>
	private Color m_WaterColdColor = new Color(0f, 0f, 0f, 1f);	//冷水の色
	/// <summary>
	/// Runs from 0 to 1 over one second while at 100 degrees or more, and back down below that; it
	/// drives both magma colors.
	/// </summary>
	private float m_MagmaTimer;					//マグマのタイマー
	private Color m_MagmaColor = new Color(0f, 0f, 0f, 1f);		//マグマの色
	private Color m_MagmaColor2=new Color(0.196078431f, 0.764705882f, 1f, 1f);	//マグマの色2

	/// <summary>
	/// Indexed by EquipmentMgr.gimmickLV in CheckBathTemp and WaterHotExec, so gimmick levels must
	/// stay within these five entries.
	/// </summary>
	private static Color[] s_BaseBathColor = new Color[]{ new Color(0f, 0.705882353f, 1f, 1f),
														  new Color(0.996078431f,1f,0f,1f),
														  new Color(1f,0.411764706f,1f,1f),
														  new Color(0f,1f,(230f/207f),1f),
														  new Color(0f, 0.705882353f, 1f, 1f) };					//5段階のお湯の色
	/// <summary>
	/// Color that the "water1" surface blends toward as m_MagmaTimer reaches 1.
	/// </summary>
	private static Color s_MagmaGoal = new Color(0.392156863f, 0f, 0f, 1f);

	public int mapMode {
		get { return m_Mode; }
	}

	public eGameEventType eventType {
		get { return m_EventType; }
	}

	public eGameFeverMode feverMode {
		get { return m_FeverMode; }
	}

	public bool changedFeverMode {
		// True before any fever transition and again once FeverExec has destroyed the effect;
		// Unity's overloaded == also reports a destroyed object as null.
		get { return m_FeverEffectObj == null; }
	}

	/// <summary>
	/// Order matters: the map must exist before CheckBathTemp reads m_BathWater, and the faucets
	/// must exist before CheckWaterHandle reads them.
	/// </summary>
	public void Create()
	{
		// Only the event state is reset here; m_FeverMode keeps its value.
		m_EventType = eGameEventType.Normal;
		m_EventTimer = 0f;

		CreateMap(eGameFeverMode.None);	//風呂のオブジェ作成
		CreateFaucet();					//蛇口とお湯のオブジェ作成
		CreateGimmick(false);			//ゲージの覚醒状況によるギミック演出の作成

		CheckBathTemp();				//お風呂の演出
		CheckWaterHandle();				//蛇口演出
	}

	//風呂マップの生成関数
	public void CreateMap(eGameFeverMode Mode)
	{
		// Removes the previous map so fever transitions can call this again without leaving the
		// old one behind.
		Util.SafeDestroy(ref m_MapObj);
		
		// ReturnNone builds the normal map too, because FeverExec passes it through unchanged only
		// when it has already mapped it to None.
		if (Mode == eGameFeverMode.None
		||  Mode == eGameFeverMode.ReturnNone) {
			m_MapObj = Instantiate(m_NormalMapPrefab[EquipmentMgr.bathLV]) as GameObject;
		}
		else if (Mode == eGameFeverMode.Fever) {
			m_MapObj = Instantiate(m_FeverMapPrefab[EquipmentMgr.bathLV]) as GameObject;
		} else if (Mode == eGameFeverMode.Rust) {
			m_MapObj = Instantiate(m_RustMapPrefab[EquipmentMgr.bathLV]) as GameObject;
		}
		// Parenting under this manager keeps the map in its hierarchy.
		m_MapObj.transform.parent = transform;

		//ゲージによるお風呂クエイク演出
		m_WallObj = new GameObject[3];
		// Child lookups by name; these names must exist in every map prefab.
		m_WallObj[0] = Util.FindChild(m_MapObj, "baseF_lc");
		m_WallObj[1] = Util.FindChild(m_MapObj, "baseL_lc");
		m_WallObj[2] = Util.FindChild(m_MapObj, "baseR_lc");

		//温度Lv3のエフェクト
		m_HotLv2 = Util.FindChild(m_MapObj, "water_hotLv2");
		// The Lv2 effects are optional per map prefab. They start hidden, and WaterColdExec and
		// WaterHotExec do nothing when they are missing.
		m_ColdLv2 = Util.FindChild(m_MapObj, "water_coldLv2");
		if (m_HotLv2 != null) {
			m_HotLv2.SetActive(false);
		}
		if (m_ColdLv2 != null) {
			m_ColdLv2.SetActive(false);
		}

		//お風呂の水面演出(色変え)
		m_BathWater = Util.FindChild(m_MapObj, "water");
	}

	//蛇口と温水オブジェクトの生成関数
	private void CreateFaucet()
	{
		// Old faucets and water are destroyed first so a rebuild does not duplicate them. Eyes are
		// cleared so that any level other than 4 leaves them null.
		Util.SafeDestroy(ref m_BoilingFaucetObj);
		Util.SafeDestroy(ref m_ColdFaucetObj);
		Util.SafeDestroy(ref m_BoilingWaterObj);
		Util.SafeDestroy(ref m_ColdWaterObj);
		m_ColdFaucetEye = null;
		m_BoilingFaucetEye = null;

		// Every faucet and water prefab is picked by the same faucetLV index.
		m_BoilingFaucetObj = Instantiate(m_BoilingFaucetPrefab[EquipmentMgr.faucetLV]) as GameObject;
		m_BoilingFaucetObj.transform.parent = transform;
		m_ColdFaucetObj = Instantiate(m_ColdFaucetPrefab[EquipmentMgr.faucetLV]) as GameObject;
		m_ColdFaucetObj.transform.parent = transform;

		m_BoilingWaterObj = Instantiate(m_BoilingWaterPrefab[EquipmentMgr.faucetLV]) as GameObject;
		m_BoilingWaterObj.transform.parent = transform;
		// Rebuilt each call; the loop hides all three so CheckWaterHandle can switch exactly one
		// on.
		m_BoilingWaterSteamObj = new GameObject[3];
		m_BoilingWaterSteamObj[0] = Util.FindChild(m_BoilingWaterObj, "yugeLv1");
		m_BoilingWaterSteamObj[1] = Util.FindChild(m_BoilingWaterObj, "yugeLv2");
		m_BoilingWaterSteamObj[2] = Util.FindChild(m_BoilingWaterObj, "yugeLv3");
		for (int i = 0; i < m_BoilingWaterSteamObj.Length; i++) {
			m_BoilingWaterSteamObj[i].SetActive(false);
		}

		m_ColdWaterObj = Instantiate(m_ColdWaterPrefab[EquipmentMgr.faucetLV]) as GameObject;
		m_ColdWaterObj.transform.parent = transform;

		//目を光らせる
		if (EquipmentMgr.faucetLV == 4) {
			// Only level 4 looks up eyes, and only CheckWaterHandle's level 4 branch uses them.
			m_ColdFaucetEye		 = Util.FindChild(m_ColdFaucetObj, "lion_eye");
			m_BoilingFaucetEye	 = Util.FindChild(m_BoilingFaucetObj, "lion_eye");
		}
	}

	//エレメントオブジェクトの生成関数
	private void CreateGimmick(bool isFever)
	{
		Util.SafeDestroy(ref m_GimmickObj);

		//フィーバーの生成
		if (isFever && m_GimmickFeverPrefab[EquipmentMgr.gimmickLV] != null) {
			// GimmickExec reads this flag to run the fever follow-up animations, so it is set only
			// when a fever prefab was actually spawned.
			m_isGimmickFever		= true;		//フィーバーモードのフラグオン
			m_GimmickObj = Instantiate(m_GimmickFeverPrefab[EquipmentMgr.gimmickLV]) as GameObject;
		
		//フィーバーはない。通常
		} else {
			// Covers both non-fever calls and fever calls whose fever slot is empty.
			m_isGimmickFever		= false;	//フィーバーモードのフラグオフ
			m_GimmickObj = Instantiate(m_GimmickPrefab[EquipmentMgr.gimmickLV]) as GameObject;
		}
	}

	/// <summary>
	/// Temperature and faucet visuals update before the fever step, which may rebuild the map and
	/// rerun both checks in the same frame.
	/// </summary>
	public void UpdateExec()
	{
		CheckBathTemp();		//お風呂の演出
		CheckWaterHandle();		//蛇口演出

		EventExec();			//フィーバーゲージの状況での演出
		FeverExec();			//フィーバー演出
		GimmickExec();			//フィーバーモード中ギミック
	}

	//フィーバーゲージの状況の演出
	public void SetEvent(eGameEventType BGType)
	{
		// Resetting the timer makes EventExec treat its next run as the first frame of this event.
		m_EventTimer = 0f;
		m_EventType = BGType;

		//演出の解除
		if (BGType == eGameEventType.Normal) {
			// Normal ends the event by removing its tub object.
			Util.SafeDestroy(ref m_MapEventObj);
		}
		//演出の開始
		else if (BGType < eGameEventType.Max) {
			// Any type below Max indexes m_MapEventPrefab directly by its enum value. Types at or
			// above Max only change the type and timer.
			m_MapEventObj = Instantiate(m_MapEventPrefab[(int)BGType]) as GameObject;
			m_MapEventObj.SetActive(true);
			EBSingleton<GameMain>.GetInstance().PlaySE(eGameSE.WallOpen, false);
		}
		
	}
	
	/// <summary>
	/// On the first frame this plays the map's open clip, or its close clip for ReturnNormal and
	/// later types; for example, bathLV 0 gives "LV1_map@open". For closing types it then waits
	/// until the clip stops and returns to Normal. Opening types stay active until SetEvent changes
	/// them.
	/// </summary>
	private void EventExec()
	{
		if (m_EventType == eGameEventType.Normal) {
			return;
		}

		//最初の演出を行う
		if (m_EventTimer <= 0f) {
			// Stops whatever clip is running on the map so the open or close clip starts from its
			// beginning.
			m_MapObj.animation.Stop();
			//フィーバーモード終了時用演出処理
			if (m_EventType >= eGameEventType.ReturnNormal) {
				// The clip name is built from the level plus one; for example, bathLV 2 plays
				// "LV3_map@close".
				m_MapObj.animation.Play("LV"+(EquipmentMgr.bathLV+1)+"_map@close");
			}
			else {
				m_MapObj.animation.Play("LV"+(EquipmentMgr.bathLV+1)+"_map@open");
			}
			
		} else if (m_EventType >= eGameEventType.ReturnNormal) {
			// Only closing events finish here; they end as soon as the close clip is no longer
			// playing.
			if (m_MapObj.animation.isPlaying == false) {
				m_MapObj.animation.Stop();
				if (EquipmentMgr.bathLV == 3) {//アイテムステージのみ終了時点からクエイク発生させる
					// Only bath level 3 restarts its quake loop after closing.
					m_MapObj.animation.Play("LV4_map_anim");
				}
				// SetEvent(Normal) destroys the event object and resets the timer, so EventExec
				// returns early from the next frame on.
				SetEvent(eGameEventType.Normal);
			}
		}

		// The timer advances after the first frame, so the opening branch runs exactly once per
		// event.
		m_EventTimer += Time.deltaTime;
	}

	//フィーバーの演出
	public void SetFever(eGameFeverMode FeverMode)
	{
		// Picks the transition effect. Fever uses effect 0, swaps in English logos when
		// AllText.isJP is false, and plays the start sound. ReturnNone uses effect 1. Every other
		// mode uses effect 2.
		if (FeverMode == eGameFeverMode.Fever) {
			m_FeverEffectObj = Instantiate(m_MapFeverEffectPrefab[(uint)eEffect.ChangeFever]) as GameObject;

			if( AllText.isJP == false ) {
				GameCommonObject.SetEnSprite(
					Util.FindChild( m_FeverEffectObj, "Fever_Logo01" ), 
					GameCommonObject.eEnUIType.Common, "En_Game_Fever_Logo01" );
				GameCommonObject.SetEnSprite(
					Util.FindChild( m_FeverEffectObj, "Fever_Logo02" ), 
					GameCommonObject.eEnUIType.Common, "En_Game_Fever_Logo02" );
			}
			
			EBSingleton<GameMain>.GetInstance().PlaySE(eGameSE.FevarStart, false);
		} else if (FeverMode == eGameFeverMode.ReturnNone) {
			m_FeverEffectObj = Instantiate(m_MapFeverEffectPrefab[(uint)eEffect.BackNormal]) as GameObject;
			
			//さびモード開始時に効果音を鳴らす
			if (m_FeverMode == eGameFeverMode.Rust) {
				// m_FeverMode is overwritten only at the end of this method, so here it still
				// holds the previous mode; the sound plays only when leaving rust.
				EBSingleton<GameMain>.GetInstance().PlaySE(eGameSE.FevarStart, false);
			}
		}
		else {
			// Reached by Rust and also by None, so both spawn the rust effect.
			m_FeverEffectObj = Instantiate(m_MapFeverEffectPrefab[(uint)eEffect.ChangeRust]) as GameObject;
		}

		// Sampling applies the effect's current animation state immediately, so its first pose
		// shows this frame.
		m_FeverEffectObj.animation.Sample();
		m_FeverTimer = 0f;
		// A new mode with the wall flag cleared makes FeverExec perform one map swap for this
		// transition.
		m_FeverMode = FeverMode;
		m_FeverChangedWall = false;
	}
	
	/// <summary>
	/// Works in two phases per transition. First it waits until the swap point, which is 1 second
	/// in or the end of the fever intro clip, and then rebuilds the map, gimmick and mode-specific
	/// audio and objects. After that it waits for the effect's animation to stop, destroys it, and
	/// turns ReturnNone into None.
	/// </summary>
	private void FeverExec()
	{
		// ReturnNone is not None, so it keeps this running until the effect finishes.
		if (m_FeverMode == eGameFeverMode.None) {
			return;
		}

		if (m_FeverEffectObj != null) {
			// Advances only while an effect exists, so the 1-second swap point counts from
			// SetFever.
			m_FeverTimer += Time.deltaTime;

			//風呂オブジェを変更しているか？
			if (m_FeverChangedWall == false) {

				//入れ替えタイミング
				bool isChanged = (m_FeverTimer > 1f);
				// Fever can swap early: once its intro clip stops, "FeverOff" starts, which also
				// keeps the effect alive for the second phase.
				if (m_FeverMode == eGameFeverMode.Fever
				&&! m_FeverEffectObj.animation.isPlaying) {
					m_FeverEffectObj.animation.Play("FeverOff");
					isChanged = true;
				}
	
				if (isChanged) {
	
					// The cockroach is removed on every swap and re-created only for Rust.
					Util.SafeDestroy(ref m_GokiObj);
	
					// A local copy lets CreateMap receive None while m_FeverMode stays ReturnNone
					// until the effect ends.
					eGameFeverMode FeverMode = m_FeverMode;
					if (m_FeverMode == eGameFeverMode.ReturnNone) {
						GameCommonObject.PlayBGM(eGameBGM.Main);
						FeverMode = eGameFeverMode.None;
	
						//フィーバーレベルの終了
						FeverModeMain.DeleteFeverObj();
					}
	
					//表示物入れ替え
					CreateMap(FeverMode);
					// Only Fever asks for the fever gimmick; Rust and the return both get the
					// normal one.
					CreateGimmick(FeverMode == eGameFeverMode.Fever);
	
					// Setting the flag before the checks guarantees the swap block runs only once
					// for this transition.
					m_FeverChangedWall = true;
					if (m_FeverMode == eGameFeverMode.Fever) {
						GameCommonObject.PlayJingle(eGameJingle.Fevar);
						EBSingleton<CharaMgr>.GetInstance().SetFevarMode();
						
						//フィーバーレベルの演出開始
						FeverModeMain.CreateFeverObj();
					}
					else if (m_FeverMode == eGameFeverMode.Rust) {
						GameCommonObject.PlayBGM(eGameBGM.Rust);
						m_GokiObj = Instantiate(m_GokiPrefab) as GameObject;
					}
					
					//新しい風呂の状況をチェック
					CheckBathTemp();
					// The new map has fresh water and Lv2 children, so colors and faucet visuals
					// are reapplied at once. Steam is rebuilt only if the temperature band
					// changed.
					CheckWaterHandle();
				}
			} else {
				//演出終了
				if (m_FeverEffectObj.animation.isPlaying == false) {
					// Once the effect is gone, changedFeverMode becomes true.
					Util.SafeDestroy(ref m_FeverEffectObj);

					if (m_FeverMode == eGameFeverMode.ReturnNone) {
						// Only the return clears the mode; Fever and Rust stay set until the next
						// SetFever.
						m_FeverMode = eGameFeverMode.None;
					}
				}
			}
		}
	}

	/// <summary>
	/// Tints the bath water from temperature, runs the ice and magma effects, then updates the
	/// temperature band and its steam.
	/// </summary>
	private void CheckBathTemp()
	{
		// Starts from the base color for the current gimmick level.
		Color color = s_BaseBathColor[EquipmentMgr.gimmickLV];

		//温度に応じて色に彩度を持たせる
		int[] HSV = Util.RGBtoHSV(color);
		// Saturation drops by 100 minus the temperature. For example, at 70 degrees a saturation
		// of 100 becomes 70, while at 20 degrees a saturation of 60 would go to -20 and is clamped
		// to 0 below.
		HSV[1] -= 100 - (int)BathTempMgr.temp;

		if (HSV[1] < 0) {
			HSV[1] = 0;
		}
		color = Util.HSVtoRGB(HSV);

		//sharedMaterialからsharedMaterialの色を変更するとソースが基本マテリアルも書き換えられてしまい
		//リソースの差し替えができなくなるので
		//マテリアルプロパティにカラーを追加して対応する

		//お風呂の水色ぽい部分のみ色変更(リアル法線割れのためレンダラーから色変更を動的に変えられません）
		MaterialPropertyBlock materialBlock = new MaterialPropertyBlock();
		materialBlock.AddColor("_Color", color);
		// A new block is built each call, so the override always reflects this frame's color.
		m_BathWater.renderer.SetPropertyBlock(materialBlock);

		//2面持ちのお湯系に対応
		if(m_BathWater2 != null){
			m_BathWater2.renderer.SetPropertyBlock(materialBlock);
			
		}

		//冷水系
		WaterColdExec();
		//熱湯系
		WaterHotExec();
		
		//風呂に状態に応じた変化
		//注：Lv2はMap側で指定
		int LV = 4;
		// Bands: 0 or below gives 0, up to 30 gives 1, up to 50 gives 2, below 100 gives 3, and
		// 100 or more gives 4. For example, 45 degrees gives band 2.
		float Temp = BathTempMgr.temp;		//お風呂温度取得
		if (Temp <= 0f) {
			//冷たい水
			LV = 0;
		} else if (Temp <= 30f) {
			//ぬるま湯
			LV = 1;
		} else if (Temp <= 50f) {
			//熱い
			LV = 2;
		}
		else if (Temp < 100f) {
			//超熱い
			LV = 3;
		}

		// Steam is rebuilt only when the band changes.
		if (LV == m_Mode) {
			return;
		}

		//水蒸気を削除
		if (0 <= m_Mode && 2 <= m_Mode) {
			// Together the two checks mean band 2 or higher, so steam exists only for bands 2 to
			// 4.
			Destroy(m_SteamObj);
			m_SteamObj = null;
		}
		
		m_Mode = LV;

		//水蒸気を生成
		if (0 <= m_Mode && 2 <= m_Mode) {
			// Band 2 maps to m_SteamPrefab[0] and band 4 to m_SteamPrefab[2].
			m_SteamObj = Instantiate(m_SteamPrefab[m_Mode - 2]) as GameObject;
		}
	}

	//冷水系の演出
	private void WaterColdExec()
	{
		// Maps without a cold effect skip all ice handling.
		if (m_ColdLv2 == null) {
			return;
		}

		float Temp = BathTempMgr.temp;

		//0℃以下
		const float MaxBlank = 160f / 255f;
		// At 0 degrees or below, the ice appears black and then brightens by 160/255 per second on
		// each channel. The cap is reached after about 1 second and clamped there.
		if (Temp <= 0f) {
			if (m_ColdLv2.activeSelf == false) {
				m_ColdLv2.SetActive(true);
				m_WaterColdColor = new Color(0f, 0f, 0f, 1f);
			} else {
				m_WaterColdColor.r += MaxBlank * Time.deltaTime;
				m_WaterColdColor.g += MaxBlank * Time.deltaTime;
				m_WaterColdColor.b += MaxBlank * Time.deltaTime;
				// The three channels always move together, so checking red is enough.
				if (m_WaterColdColor.r > MaxBlank) {
					m_WaterColdColor.r = MaxBlank;
					m_WaterColdColor.g = MaxBlank;
					m_WaterColdColor.b = MaxBlank;
				}
			}
		//戻す
		} else {
			// Above 0 degrees, the tint fades at the same rate, and the ice hides once red drops
			// below zero, about one second after full brightness.
			if (m_ColdLv2.activeSelf) {
				m_WaterColdColor.r -= MaxBlank * Time.deltaTime;
				m_WaterColdColor.g -= MaxBlank * Time.deltaTime;
				m_WaterColdColor.b -= MaxBlank * Time.deltaTime;
			}
			if (m_WaterColdColor.r < 0f) {
				m_ColdLv2.SetActive(false);
			}
		}
		
		if (m_ColdLv2.activeSelf) {
			// The "ice" child is looked up every frame while active, and its tint is set through
			// _TintColor.
			GameObject waterObj = Util.FindChild(m_ColdLv2, "ice");


			//sharedMaterialからsharedMaterialの色を変更するとソースが基本マテリアルも書き換えられてしまい
			//リソースの差し替えができなくなるので
			//マテリアルプロパティにカラーを追加して対応する
			MaterialPropertyBlock materialBlock = new MaterialPropertyBlock();
			materialBlock.AddColor("_TintColor", m_WaterColdColor);
			waterObj.renderer.SetPropertyBlock(materialBlock);
		}
	}
	
	//熱湯系の演出
	private void WaterHotExec()
	{
		// Maps without a hot effect skip all magma handling and never hide the normal water.
		if (m_HotLv2 == null) {
			return;
		}

		float Temp = BathTempMgr.temp;

		const float BLANK_MAX = 150f / 255f;
		
		//100℃以上：エフェクト表示
		if (Temp >= 100f) {
			// At 100 degrees or more, the normal water is hidden and the timer ramps from 0 to 1.
			// The first active frame resets the colors; past 1 second both colors hold at their
			// end values.
			m_BathWater.SetActive(false);
			m_MagmaTimer += Time.deltaTime;
			if (m_HotLv2.activeSelf == false) {
				m_HotLv2.SetActive(true);
				m_MagmaColor  = new Color(0f, 0f, 0f, 1f);
				m_MagmaColor2 = s_BaseBathColor[EquipmentMgr.gimmickLV];
				m_MagmaTimer = 0f;
			} else if (m_MagmaTimer > 1f) {
				m_MagmaTimer = 1f;
				m_MagmaColor2 = s_MagmaGoal;
				m_MagmaColor.r = BLANK_MAX;
				m_MagmaColor.g = BLANK_MAX;
				m_MagmaColor.b = BLANK_MAX;
			} else {
				// Linear blend; for example, a timer of 0.5 gives a color halfway between the base
				// and the goal, and a magma tint of 75/255 per channel.
				m_MagmaColor2 = s_BaseBathColor[EquipmentMgr.gimmickLV] * (1f-m_MagmaTimer) + s_MagmaGoal * m_MagmaTimer;
				m_MagmaColor.r = BLANK_MAX * m_MagmaTimer;
				m_MagmaColor.g = BLANK_MAX * m_MagmaTimer;
				m_MagmaColor.b = BLANK_MAX * m_MagmaTimer;
			}
		//100以下：暗転
		} else {
			// Below 100 degrees, the timer runs back down, replaying the blend in reverse. When it
			// reaches 0, the normal water returns and the effect hides.
			m_MagmaTimer -= Time.deltaTime;
			if (m_MagmaTimer <= 0f) {
				m_BathWater.SetActive(true);
				m_HotLv2.SetActive(false);
				m_MagmaTimer = 0f;
			}
			
			m_MagmaColor2 = s_BaseBathColor[EquipmentMgr.gimmickLV] * (1f-m_MagmaTimer) + s_MagmaGoal * m_MagmaTimer;
			m_MagmaColor.r = BLANK_MAX * m_MagmaTimer;
			m_MagmaColor.g = BLANK_MAX * m_MagmaTimer;
			m_MagmaColor.b = BLANK_MAX * m_MagmaTimer;
		}
		
		//要素の変更
		if (m_HotLv2.activeSelf) {

			// Each child is optional and is tinted only when found.
			GameObject waterObj = Util.FindChild(m_HotLv2, "magma");
			if (waterObj != null) {
				// sharedMaterialからsharedMaterialの色を変更するとソースが基本マテリアルも書き換えられてしまい
				// リソースの差し替えができなくなるので、MaterialPropertyBlockを生成・利用して、動的プロパティに値を代入する
				MaterialPropertyBlock materialBlock = new MaterialPropertyBlock();
				materialBlock.AddColor("_TintColor", m_MagmaColor);
				waterObj.renderer.SetPropertyBlock(materialBlock);
			}

			waterObj = Util.FindChild(m_HotLv2, "water1");
			if (waterObj != null) {
				// sharedMaterialからsharedMaterialの色を変更するとソースが基本マテリアルも書き換えられてしまい
				// リソースの差し替えができなくなるので、MaterialPropertyBlockを生成・利用して、動的プロパティに値を代入する
				MaterialPropertyBlock materialBlock = new MaterialPropertyBlock();
				materialBlock.AddColor("_Color", m_MagmaColor2);
				waterObj.renderer.SetPropertyBlock(materialBlock);
			}
		}
	}

	//蛇口によるお湯の量の変更
	private void CheckWaterHandle()
	{
		//冷水
		int LocalMode = 2;
		// Flow bands: 0 or below gives -1 (off), up to 3.33 gives 0, up to 6.66 gives 1, and
		// anything higher gives 2. For example, a flow of 5 gives band 1.
		float Power = BathTempMgr.coldWaterEffect;
		if (Power <= 0f) {
			LocalMode = -1;
		} else if (Power <= 3.33f) {
			LocalMode = 0;
		} else if (Power <= 6.66f) {
			LocalMode = 1;
		}

		if (LocalMode != m_ColdWaterMode) {
			// The cold band is only stored; it drives no steam.
			m_ColdWaterMode = LocalMode;
		}

		//温水
		LocalMode = 2;
		Power = BathTempMgr.boilingWaterEffect;
		if (Power <= 0f) {
			LocalMode = -1;
		} else if (Power <= 3.33f) {
			LocalMode = 0;
		} else if (Power <= 6.66f) {
			LocalMode = 1;
		}

		if (LocalMode != m_BoilingWaterMode) {
			
			// For example, moving from band 0 to band 1 turns "yugeLv1" off and "yugeLv2" on;
			// moving to -1 leaves all steam off.
			if (0 <= m_BoilingWaterMode) {
				m_BoilingWaterSteamObj[m_BoilingWaterMode].SetActive(false);
			}
			m_BoilingWaterMode = LocalMode;
			if (0 <= m_BoilingWaterMode) {
				m_BoilingWaterSteamObj[m_BoilingWaterMode].SetActive(true);
			}
		}

		// At faucet level 0 the stream is scaled by Param, the flow divided by
		// CalcWaterEffect(1f). For example, a Param of 0.5 gives a scale of (0.65, 2.5, 1). The
		// animations run only above 0.8.
		if (EquipmentMgr.faucetLV == 0) {
			float Param = BathTempMgr.coldWaterEffect / BathTempMgr.CalcWaterEffect(1f);
			Vector3 scale = new Vector3(Param * 1.3f, 1f + (Param * 3f), 1f);
			Util.FindChild(m_ColdWaterObj, "mizu01").transform.localScale = scale;
			m_ColdFaucetObj.animation.enabled = (0.8f < Param);
			m_ColdWaterObj.animation.enabled = (0.8f < Param);

			Param = BathTempMgr.boilingWaterEffect / BathTempMgr.CalcWaterEffect(1f);
			scale = new Vector3(Param * 1.3f, 1f + (Param * 3f), 1f);
			Util.FindChild(m_BoilingWaterObj, "mizu01").transform.localScale = scale;
			m_BoilingFaucetObj.animation.enabled = (0.8f < Param);
			m_BoilingWaterObj.animation.enabled = (0.8f < Param);

		} else {
			// Levels 1 to 4 scrub instead of playing. Each object's default clip is sampled at a
			// named state's length times the flow ratio; for example, a ratio of 0.5 on a 2-second
			// state samples the pose at 1 second.
			if (EquipmentMgr.faucetLV == 1) {
				
				AnimationState AniState = m_BoilingWaterObj.animation["take_oyu@mage"];
				Power = BathTempMgr.coldWaterEffect / BathTempMgr.CalcWaterEffect(1f);
				m_ColdWaterObj.SampleAnimation(m_ColdWaterObj.animation.clip, AniState.length * Power);
				AniState = m_ColdFaucetObj.animation["take_mizu_loc_anim"];
				m_ColdFaucetObj.SampleAnimation(m_ColdFaucetObj.animation.clip, AniState.length * Power);

				AniState = m_BoilingWaterObj.animation["take_oyu@mage"];
				Power = BathTempMgr.boilingWaterEffect / BathTempMgr.CalcWaterEffect(1f);
				m_BoilingWaterObj.SampleAnimation(m_BoilingWaterObj.animation.clip, AniState.length * Power);
				AniState = m_BoilingFaucetObj.animation["take_oyu_loc_anim"];
				m_BoilingFaucetObj.SampleAnimation(m_BoilingFaucetObj.animation.clip, AniState.length * Power);
				// Disabling the state keeps the Animation component from advancing it, so the
				// sampled pose stays in place.
				AniState.enabled = false;

			} else if (EquipmentMgr.faucetLV == 2) {
				
				AnimationState AniState = m_BoilingWaterObj.animation["kozou_oyu@mage"];
				Power = BathTempMgr.coldWaterEffect / BathTempMgr.CalcWaterEffect(1f);
				m_ColdWaterObj.SampleAnimation(m_ColdWaterObj.animation.clip, AniState.length * Power);
				AniState = m_ColdFaucetObj.animation["kozou_mizu_loc_anim"];
				m_ColdFaucetObj.SampleAnimation(m_ColdFaucetObj.animation.clip, AniState.length * Power);

				AniState = m_BoilingWaterObj.animation["kozou_oyu@mage"];
				Power = BathTempMgr.boilingWaterEffect / BathTempMgr.CalcWaterEffect(1f);
				m_BoilingWaterObj.SampleAnimation(m_BoilingWaterObj.animation.clip, AniState.length * Power);
				AniState = m_BoilingFaucetObj.animation["kozou_oyu_loc_anim"];
				m_BoilingFaucetObj.SampleAnimation(m_BoilingFaucetObj.animation.clip, AniState.length * Power);
				AniState.enabled = false;

			} else if (EquipmentMgr.faucetLV == 3) {
				
				AnimationState AniState = m_ColdWaterObj.animation["lion_mizu_anim"];
				Power = BathTempMgr.coldWaterEffect / BathTempMgr.CalcWaterEffect(1f);
				m_ColdWaterObj.SampleAnimation(m_ColdWaterObj.animation.clip, AniState.length * Power);
				AniState = m_ColdFaucetObj.animation["lion_mizu_loc_anim"];
				m_ColdFaucetObj.SampleAnimation(m_ColdFaucetObj.animation.clip, AniState.length * Power);

				AniState = m_BoilingWaterObj.animation["lion_oyu_anim"];
				Power = BathTempMgr.boilingWaterEffect / BathTempMgr.CalcWaterEffect(1f);
				m_BoilingWaterObj.SampleAnimation(m_BoilingWaterObj.animation.clip, AniState.length * Power);
				AniState = m_BoilingFaucetObj.animation["lion_oyu_loc_anim"];
				m_BoilingFaucetObj.SampleAnimation(m_BoilingFaucetObj.animation.clip, AniState.length * Power);
				AniState.enabled = false;

			} else if (EquipmentMgr.faucetLV == 4) {
				AnimationState AniState = m_ColdWaterObj.animation["mecha_lion_mizu_anim"];
				Power = BathTempMgr.coldWaterEffect / BathTempMgr.CalcWaterEffect(1f);
				m_ColdWaterObj.SampleAnimation(m_ColdWaterObj.animation.clip, AniState.length * Power);
				AniState = m_ColdFaucetObj.animation["mecha_lion_mizu_loc_anim"];
				m_ColdFaucetObj.SampleAnimation(m_ColdFaucetObj.animation.clip, AniState.length * Power);
				// The lion's eyes light only when the flow ratio reaches 1.
				m_ColdFaucetEye.SetActive(1f <= Power);


				AniState = m_BoilingWaterObj.animation["mecha_lion_oyu_anim"];
				Power = BathTempMgr.boilingWaterEffect / BathTempMgr.CalcWaterEffect(1f);
				m_BoilingWaterObj.SampleAnimation(m_BoilingWaterObj.animation.clip, AniState.length * Power);
				AniState = m_BoilingFaucetObj.animation["mecha_lion_oyu_loc_anim"];
				m_BoilingFaucetObj.SampleAnimation(m_BoilingFaucetObj.animation.clip, AniState.length * Power);
				m_BoilingFaucetEye.SetActive(1f <= Power);
				AniState.enabled = false;
			}
			
			// The fountain child shows for any positive flow. Its alpha cutoff is 1 minus the
			// ratio, so a ratio of 0.25 sets _Cutoff to 0.75 and more flow reveals more of it.
			Power = BathTempMgr.coldWaterEffect / BathTempMgr.CalcWaterEffect(1f);
			GameObject HunsuiObj = Util.FindChild(m_ColdWaterObj, "hunsui01");
			HunsuiObj.SetActive(0f < Power);

			MaterialPropertyBlock materialBlock = new MaterialPropertyBlock();
			materialBlock.AddFloat("_Cutoff", 1f - Power);
			HunsuiObj.renderer.SetPropertyBlock(materialBlock);

			Power = BathTempMgr.boilingWaterEffect / BathTempMgr.CalcWaterEffect(1f);
			HunsuiObj = Util.FindChild(m_BoilingWaterObj, "hunsui01");
			HunsuiObj.SetActive(0f < Power);

			materialBlock = new MaterialPropertyBlock();
			materialBlock.AddFloat("_Cutoff", 1f - Power);
			HunsuiObj.renderer.SetPropertyBlock(materialBlock);
		}
		
		//シブキサイズを蛇口レベルに合わせて大きくする
		Vector3 Scale = new Vector3(BathTempMgr.boilingWaterEffect / BathTempMgr.CalcWaterEffect(1f) * 1.5f, BathTempMgr.boilingWaterEffect / BathTempMgr.CalcWaterEffect(1f) * 1.5f, 1f);
		// Splash size is 1.5 times the flow ratio on both axes, so a ratio of 1 scales it to 1.5.
		Util.FindChild(m_BoilingWaterObj, "sibuki_loc").transform.localScale = Scale;
		Scale = new Vector3(BathTempMgr.coldWaterEffect / BathTempMgr.CalcWaterEffect(1f) * 1.5f, BathTempMgr.coldWaterEffect / BathTempMgr.CalcWaterEffect(1f) * 1.5f, 1f);
		Util.FindChild(m_ColdWaterObj, "sibuki_loc").transform.localScale = Scale;
	}

	//フィーバーモード中のギミックの挙動
	private void GimmickExec()
	{
		// Only gimmick levels 0 and 4 have a fever follow-up. When the fever gimmick's default
		// clip is its intro and it has stopped, the matching loop clip starts.
		switch (EquipmentMgr.gimmickLV) {
		//指の演出
		case 0:
			if (m_isGimmickFever) {
				Animation anim = m_GimmickObj.GetComponent<Animation>();
				// Checking the default clip's name works because Play with a name does not change
				// the clip property, so this stays true after the loop clip starts.
				if ((m_GimmickObj.animation.clip).name == "Lv1_ukabe_fever@tatiagari") {
					if (!anim.isPlaying) {
						anim.Play("Lv1_ukabe_fever@udehuri");
					}
				}
			}
			break;
		case 4:
			if (m_isGimmickFever) {
				Animation anim = m_GimmickObj.GetComponent<Animation>();
				if ((m_GimmickObj.animation.clip).name == "LV5_ukabe_fever@start") {
					if (!anim.isPlaying) {
						anim.Play("LV5_ukabe_fever@dance");
					}
				}
			}
			break;
		}
	}
}
