/*
 * Builds a modal dialog from WindowPrefab and turns button taps into a result that callers read
 * from mode. CreateWindow acts only for SelectYesNo or SelectUsePRPot. It instantiates the window,
 * localises labels, creates a CommonUIButton for each eButton slot and shows either the Yes/No
 * pair or the pot/restart pair. It also fills the pot count digits and sets the text for the
 * chosen eSubMode. While a select mode is active, Update ticks the buttons and on a hit switches
 * mode to Yes, No or Restart. DestroyWindow resets to Wait and destroys the window.
 */
using System;
using UnityEngine;
/// <summary>
/// 共通UIウインドウ
/// </summary>
public class CommonUIWindow : EBSingleton<CommonUIWindow>
{
	public enum eMode
	{
		Wait,//!<待機中
		SelectYesNo,//!<はいかいいえの選択中
		SelectUsePRPot,//!<PRポットを使うかどうかのボタン選択中
		Yes,//!<はい
		No,//!<いいえ
		Restart,//!<リスタート
	}

	public enum eSubMode
	{
		None,//!< なし
		BuyButton,//!<お風呂道具売り場へのボタン
		ReviewButton,//!<ゲームレビューボタン
        ShopOpen,//!<お店購入
		GameOverMainWindow,//!<ゲームオーバーのメインウインドウ
	}
	
	public GameObject WindowPrefab;//!<ウインドウプレハブ
	eMode m_Mode;//!<モード
	GameObject m_WindowObj;//!<ウインドウモデル
	CommonUIButton[] m_Btn;//!<ボタン
	tk2dSprite m_Restart;//!<リスタートのスプライト
	/// <summary>
	/// Window's Enum
	/// </summary>
	public enum eButton
	{
		Yes,//!< はい
		No,//!< いいえ
		UsePRPot,//!< PRポットを使うかどうか
		Restart,//!< リスタート
		Max,//!< 最大数
	}

	/// <summary>
	/// モードを設定／取得する
	/// </summary>
	/// <value>The mode.</value>
	public eMode mode
	{
		get { return m_Mode; }
		set { m_Mode = value; }
	}
	
	/// <summary>
	/// ウインドウを作成する
	/// </summary>
	/// <param name="Mode">Mode.</param>
	public void CreateWindow(eMode Mode, string Text, eSubMode SubMode)
	{
		// Any other mode builds nothing and leaves m_Mode unchanged.
		if ((Mode != eMode.SelectUsePRPot) && (Mode != eMode.SelectYesNo))
			return;

		m_WindowObj = Instantiate(WindowPrefab) as GameObject;
		m_WindowObj.transform.parent = this.transform;
		// Position is set after parenting, so it is a world position: the window sits at the
		// origin at z -12.5 whatever this object's transform is.
		m_WindowObj.transform.position = new Vector3(0, 0, -12.5f);


		GameObject YesObj, NoObj, PRObj;
		YesObj = Util.FindChild(m_WindowObj, "Btn_Yes");
		NoObj = Util.FindChild(m_WindowObj, "Btn_No");
		PRObj = Util.FindChild(m_WindowObj, "Btn_Tirashi");

		if (!AllText.isJP)
		{
			GameCommonObject.SetEnSprite(Util.FindChild(YesObj, "Btn_Text"), GameCommonObject.eEnUIType.Common, "En_Window_Btn_Yes");
			GameCommonObject.SetEnSprite(Util.FindChild(NoObj, "Btn_Text"), GameCommonObject.eEnUIType.Common, "En_Window_Btn_No");
			GameCommonObject.SetEnSprite(Util.FindChild(PRObj, "Btn_TirashiBG"), GameCommonObject.eEnUIType.Common, "En_Window_Btn_TirashiBuy");
			GameCommonObject.SetEnSprite(Util.FindChild(m_WindowObj, "Btn_Saikai"), GameCommonObject.eEnUIType.Common, "En_Window_Btn_Saikai");
		}


		// One slot per eButton value before Max, four in all. All four are created below even when
		// their objects are hidden, because Update calls Exec on every slot.
		m_Btn = new CommonUIButton[(int)eButton.Max];

		// YesNO
		tk2dSprite YesLabel, NoLabel;
		GameObject Obj;
		Obj = Util.FindChild(m_WindowObj, "Btn_Yes");
		YesLabel = Util.FindChild(Obj, "Btn_Text").GetComponent<tk2dSprite>();
		// The Yes/No pair shows only in SelectYesNo; the pot and restart buttons below show only
		// in SelectUsePRPot.
		Obj.SetActive(Mode == eMode.SelectYesNo);
		m_Btn[(int)eButton.Yes] = new CommonUIButton();
		m_Btn[(int)eButton.Yes].CreateSimple(EBSingleton<CameraMgr>.GetInstance().GUICamera, Util.FindChild(Obj, "Btn_BG"));

		Obj = Util.FindChild(m_WindowObj, "Btn_No");
		NoLabel = Util.FindChild(Obj, "Btn_Text").GetComponent<tk2dSprite>();
		Obj.SetActive(Mode == eMode.SelectYesNo);
		m_Btn[(int)eButton.No] = new CommonUIButton();
		m_Btn[(int)eButton.No].CreateSimple(EBSingleton<CameraMgr>.GetInstance().GUICamera, Util.FindChild(Obj, "Btn_BG"));
		
		// PRPOT
		Obj = Util.FindChild(m_WindowObj, "Btn_Tirashi");
		Obj.SetActive(Mode == eMode.SelectUsePRPot);
		m_Btn[(int)eButton.UsePRPot] = new CommonUIButton();
		m_Btn[(int)eButton.UsePRPot].CreateSimple(EBSingleton<CameraMgr>.GetInstance().GUICamera, Util.FindChild(Obj, "Btn_TirashiBG"));

		Obj = Util.FindChild(m_WindowObj, "Btn_Saikai");
		Obj.SetActive(Mode == eMode.SelectUsePRPot);
		m_Btn[(int)eButton.Restart] = new CommonUIButton();
		// The restart button uses the Btn_Saikai object itself rather than a background child. Its
		// sprite is kept so Update can dim it.
		m_Btn[(int)eButton.Restart].CreateSimple(EBSingleton<CameraMgr>.GetInstance().GUICamera, Obj);
		m_Restart = Obj.GetComponent<tk2dSprite>();

		if (Mode == eMode.SelectUsePRPot)
		{
			// Hides all eight digit slots No_01 to No_08 first, then shows one of the two layouts
			// below.
			for (int i = 1; i <= 8; i++)
				Util.FindChild(m_WindowObj, "No_0" + i.ToString()).SetActive(false);

			// A count of 1000 or more, such as 1234, uses four slots with No_02 between them.
			// Smaller counts use only No_08, No_07 and No_06.
			if (GameMgr.recoverPotNum >= 1000)
			{
				GameObject[] NumberObj = {
					Util.FindChild(m_WindowObj, "No_05"), 
					Util.FindChild(m_WindowObj, "No_04"), 
					Util.FindChild(m_WindowObj, "No_03"), 
					Util.FindChild(m_WindowObj, "No_01"), };

				Util.CommonSetNum(NumberObj, "Game_Ojisan", 4, GameMgr.recoverPotNum);
				Util.FindChild(m_WindowObj, "No_02").SetActive(NumberObj[3].activeSelf);//!< 桁区切りの「，」用の処理
			}
			else
			{
				GameObject[] NumberObj = {
					Util.FindChild(m_WindowObj, "No_08"), 
					Util.FindChild(m_WindowObj, "No_07"), 
					Util.FindChild(m_WindowObj, "No_06"), };

				Util.CommonSetNum(NumberObj, "Game_Ojisan", 3, GameMgr.recoverPotNum);
			}
		}

		// SubMode changes only the button labels and where Text goes. ReviewButton writes it to
		// Small_Info and hides Title_Info; ShopOpen and every other value write it to Title_Info.
		switch (SubMode)
		{
			case eSubMode.ReviewButton:
				Util.FindChild(m_WindowObj, "Title_Info").SetActive(false);
				Util.FindChild(m_WindowObj, "Small_Info").SetActive(true);

				if(AllText.isJP)
				{

					// In Japanese, labels change by swapping the sprite id on the existing sprite;
					// otherwise they go through SetEnSprite.
					YesLabel.spriteId = Util.SearchSpriteID(YesLabel, "Window_Btn_Review");
					NoLabel.spriteId = Util.SearchSpriteID(NoLabel, "Window_Btn_NoReview");
				}
				else
				{
					GameCommonObject.SetEnSprite(Util.FindChild(YesObj, "Btn_Text"), GameCommonObject.eEnUIType.Common, "En_Window_Btn_Review");
					GameCommonObject.SetEnSprite(Util.FindChild(NoObj, "Btn_Text"), GameCommonObject.eEnUIType.Common, "En_Window_Btn_NoReview");
				}

				TextMesh InfoText = Util.FindChild(m_WindowObj, "Small_Info").GetComponent<TextMesh>();
				InfoText.text = Text;

				break;
            case eSubMode.ShopOpen:
                {
                    Util.FindChild(m_WindowObj, "Title_Info").SetActive(true);
                    Util.FindChild(m_WindowObj, "Small_Info").SetActive(false);
                    if (AllText.isJP)
                    {
                        YesLabel.spriteId = Util.SearchSpriteID(YesLabel, "Window_Btn_TirashiBuy02");
                        NoLabel.spriteId = Util.SearchSpriteID(NoLabel, "Window_Btn_Cancel");
                    }
                    else
                    {
                        GameCommonObject.SetEnSprite(Util.FindChild(YesObj, "Btn_Text"), GameCommonObject.eEnUIType.Common, "En_Window_Btn_Buy");
                        GameCommonObject.SetEnSprite(Util.FindChild(NoObj, "Btn_Text"), GameCommonObject.eEnUIType.Common, "En_Window_Btn_Cancel");
                    }
                    TextMesh ShopInfoText = Util.FindChild(m_WindowObj, "Title_Info").GetComponent<TextMesh>();
                    ShopInfoText.text = Text;
                }
                break;
			default:
				Util.FindChild(m_WindowObj, "Title_Info").SetActive(true);
				Util.FindChild(m_WindowObj, "Small_Info").SetActive(false);
				if(AllText.isJP)
				{
					YesLabel.spriteId = Util.SearchSpriteID(YesLabel, "Window_Btn_Yes");
					NoLabel.spriteId = Util.SearchSpriteID(NoLabel, "Window_Btn_No");
				}
				else
				{
					GameCommonObject.SetEnSprite(Util.FindChild(YesObj, "Btn_Text"), GameCommonObject.eEnUIType.Common, "En_Window_Btn_Yes");
					GameCommonObject.SetEnSprite(Util.FindChild(NoObj, "Btn_Text"), GameCommonObject.eEnUIType.Common, "En_Window_Btn_No");
				}

				TextMesh InfoText2 = Util.FindChild(m_WindowObj, "Title_Info").GetComponent<TextMesh>();
				InfoText2.text = Text;
				break;
		}


		// Setting a select mode is what makes Update start polling the buttons.
		m_Mode = Mode;
	}

	/// <summary>
	/// ウインドウを削除する
	/// </summary>
	public void DestroyWindow()
	{
		// Wait stops polling in Update; clearing m_Btn also makes Update return early if mode is
		// later set back to a select value.
		m_Mode = eMode.Wait;
		m_Btn = null;
		Util.SafeDestroy(ref m_WindowObj);
	}

	/// <summary>
	/// 更新処理
	/// </summary>
	void Update()
	{
		// Once a result such as Yes, No or Restart is set, polling stops, so a window yields one
		// result.
		if (m_Mode != eMode.SelectUsePRPot && m_Mode != eMode.SelectYesNo)
			return;

		if(m_Btn == null)
			return;

		for (int i = 0; i < (int)eButton.Max; ++i)
			m_Btn[i].Exec(Time.deltaTime);

		// はい いいえ
		if (m_Btn[(int)eButton.Yes].HitCheck(false, true))
			m_Mode = eMode.Yes;
		// Hits are checked in the order Yes, No, UsePRPot, Restart, so a later hit in the same
		// frame overwrites an earlier result.
		if (m_Btn[(int)eButton.No].HitCheck(false, true))
			m_Mode = eMode.No;

		// ポットを使用
		if (m_Btn[(int)eButton.UsePRPot].HitCheck(false, true))
			m_Mode = eMode.Yes;

		// リスタート プレイ中以外は無効
		if(0.0f < EBSingleton<CharaMgr>.GetInstance().playRhythm)
		{
			// Restart works only while playRhythm is above 0; otherwise its sprite is drawn at
			// half alpha and taps on it are ignored.
			m_Restart.color = Color.white;
			if (m_Btn[(int)eButton.Restart].HitCheck(false, true))
				m_Mode = eMode.Restart;
		}
		else
			m_Restart.color = new Color(1.0f, 1.0f, 1.0f, 0.5f);
	}
}
