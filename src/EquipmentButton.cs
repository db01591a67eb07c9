/*
 * Shows one equipment shop slot for a type and level, and makes it pressable only when pressing
 * does something. UpdateButton reads ownership and the current equipment, then toggles the bought,
 * set, unaffordable and price markers. It writes the price digits, picks the icon, and creates a
 * CommonUIButton only for an owned item not in use or an unbought item the score covers. Update
 * ticks that button; isPush reports a tap, or false when no button exists.
 */
using System;
using UnityEngine;
/// <summary>
/// 装備のボタンクラス
/// </summary>
public class EquipmentButton : MonoBehaviour 
{
	CommonUIButton m_Btn;//!<ボタンのスクリプト

	/// <summary>
	/// 押しているかどうか
	/// </summary>
	/// <value><c>true</c> if this instance is push; otherwise, <c>false</c>.</value>
	public bool isPush
	{
		get { return m_Btn != null ? m_Btn.HitCheck(false, true) : false; }
	}

	/// <summary>
	/// ボタンを更新する
	/// </summary>
	/// <param name="Type">Type.</param>
	/// <param name="Level">Level.</param>
	public void UpdateButton(eEquipmentType Type, int Level)
	{
		// Cleared first, so a slot that is no longer pressable drops the button from its previous
		// state.
		m_Btn = null;

		bool isBuy = EquipmentMgr.HaveEquip(Type, Level);
		bool isNow = EquipmentMgr.NowEquip(Type, Level);

		EquipmentData Data = EquipmentDataTblBase.GetData(Type, Level);

		// 購入しているかどうか
		Util.FindChild(this.gameObject, "Item_Buy").SetActive(isBuy);
		// 設置しているかどうか
		Util.FindChild(this.gameObject, "Item_Set").SetActive(isNow);
		// アイテムが買えるかどうか
		Util.FindChild(this.gameObject, "Item_Fuka").SetActive(false);
		// 費用表記
		Util.FindChild(this.gameObject, "Item_Price").SetActive(!isBuy);

		if(!isBuy)
		{
			// The unaffordable marker appears only on unbought items priced above the current
			// score.
			Util.FindChild(this.gameObject, "Item_Fuka").SetActive(GameMgr.score < Data.Price);

			GameObject[] Obj =
			{
				Util.FindChild(this.gameObject, "Price_07"),
				Util.FindChild(this.gameObject, "Price_06"),
				Util.FindChild(this.gameObject, "Price_05"),
				Util.FindChild(this.gameObject, "Price_04"),
				Util.FindChild(this.gameObject, "Price_03"),
				Util.FindChild(this.gameObject, "Price_02"),
				Util.FindChild(this.gameObject, "Price_01"),
			};

			// Seven digit slots, listed from Price_07 down to Price_01.
			Util.CommonSetNum(Obj, "Game_ScoreNo", 7, Data.Price);
		}

		// アイテムの名称を装備のタイプと装備のレベルから算出する
		string SpriteName = String.Empty;

		switch(Type)
		{
			case eEquipmentType.Bath:
				SpriteName = "Setsubi_KabeYokusou_Lv0";
				break;
			case eEquipmentType.Faucet:
				SpriteName = "Setsubi_Jaguchi_Lv0";
				break;
			case eEquipmentType.Kraan:
				SpriteName = "Setsubi_Kraan_Lv0";
				break;
			case eEquipmentType.Gimmick:
				SpriteName = "Setsubi_Ukabemono_Lv0";
				break;
		}

		// Levels start at 0 but sprite suffixes at 1: a Faucet at level 2 gives
		// "Setsubi_Jaguchi_Lv03".
		SpriteName += (Level+1).ToString();

 		tk2dSprite Icon = Util.FindChild(this.gameObject, "Item_Icon").GetComponent<tk2dSprite>();
		Icon.spriteId = Util.SearchSpriteID(Icon, SpriteName);

		// ボタンが押せるかどうか
		if( (isBuy && (isNow == false)) 
			|| ((!isBuy) && (Data.Price <= GameMgr.score)) )
		{
			m_Btn = new CommonUIButton();
			m_Btn.CreateSimple(EBSingleton<CameraMgr>.GetInstance().GUICamera, Util.FindChild(this.gameObject, "Item_BG"));
		}
	}

	/// <summary>
	/// 更新処理
	/// </summary>
	void Update()
	{
		if(m_Btn != null)
			m_Btn.Exec(Time.deltaTime);
	}
}
