/*
 * Builds one shop item button from a ShopItemData. Create spawns BtnPrefab under this object,
 * chooses the icon and buy-button sprites by item type and language, fills in the name, price and
 * summary text, and wraps the buy button in a CommonUIButton. Update advances that button every
 * frame, and isPush polls it.
 */
using UnityEngine;

public class ShopSelectButton : MonoBehaviour {

	/// ボタン本体Prefab
	public GameObject BtnPrefab;

	private ShopManage.ShopItemData m_Data;
	private CommonUIButton m_Btn;

	// アイコン名
	static private string[] s_IconName = new string[]{
		"Shop_Item_Icon06",	// トライアル
		"Shop_Item_Icon01",	// 10個
		"Shop_Item_Icon02",	// 60個
		"Shop_Item_Icon03",	// 100個
		"Shop_Item_Icon04",	// 500個
		"Shop_Item_Icon05",	// 999個
	};

	// ボタン入力チェック
	public bool isPush{
		//ボタンチェック
		get{ 
			// Before Create runs there is no button, so the item never reports a push.
			if( null == m_Btn ){
				return false;
			}
			else{
				return m_Btn.HitCheck(false,true);
			}
		}
	}

	// 設定データ
	public ShopManage.ShopItemData data{ get { return m_Data; } } 

	public void Create( ShopManage.ShopItemData Data ){
		m_Data = Data;

		// 初期化
		GameObject obj = Instantiate(BtnPrefab) as GameObject;
		obj.transform.parent = transform;
		obj.transform.localPosition = Vector3.zero;

		// 日本語
		if( AllText.isJP ){
			// アイコン設定
			tk2dSprite icon = Util.FindChild( obj, "Item_Icon" ).GetComponent<tk2dSprite>();
			// s_IconName is indexed by the item type's enum value, so its six entries must follow
			// eShopItem order; Max has no entry.
			icon.spriteId = Util.SearchSpriteID( icon, s_IconName[(int)Data.ItemType] );
		}
		else{
			// アイコン設定
			if( ShopManage.eShopItem.Leaflet_Free != Data.ItemType ){
				// In English, paid items use sprites named with an "En_" prefix on the icon name,
				// plus an English buy button; the free item keeps the Japanese icon.
				GameCommonObject.SetEnSprite( Util.FindChild( obj, "Item_Icon" ), GameCommonObject.eEnUIType.Common, "En_" + s_IconName[(int)Data.ItemType] );
				GameCommonObject.SetEnSprite( Util.FindChild( obj, "Item_Btn_Buy" ), GameCommonObject.eEnUIType.Common, "En_Shop_Btn_Buy" );
			}else{
				tk2dSprite icon = Util.FindChild( obj, "Item_Icon" ).GetComponent<tk2dSprite>();
				icon.spriteId = Util.SearchSpriteID( icon, s_IconName[(int)Data.ItemType] );
			}
		}

		// トライアル版のボタンだけ表示物を変更
		if( ShopManage.eShopItem.Leaflet_Free == Data.ItemType ){
			// プレビューボタン
			tk2dSprite btn = Util.FindChild( obj, "Item_Btn_Buy" ).GetComponent<tk2dSprite>();
			// The free item's button shows the Get sprite in both languages.
			btn.spriteId = Util.SearchSpriteID( btn, "Shop_Btn_Get" );
		}

		// アイテム名
		TextMesh text = Util.FindChild( obj, "Text_ItemName" ).GetComponent<TextMesh>();
		text.text = Data.ItemName;
		// 価格
		text = Util.FindChild( obj, "Text_ItemPrice" ).GetComponent<TextMesh>();
		text.text = Data.Price;
		// 概要
		text = Util.FindChild( obj, "Text_Info" ).GetComponent<TextMesh>();
		// A line break follows every Japanese full stop, so each sentence of the summary starts on
		// its own line.
		text.text = Data.Summary.Replace("。", "。\n");

		// ボタン
		m_Btn = new CommonUIButton();
		m_Btn.CreateSimple( EBSingleton<CameraMgr>.GetInstance().GUICamera, Util.FindChild( obj, "Item_Btn_Buy" ) );
	}

	// Update is called once per frame
	void Update () {
		// ボタン更新
		if( null != m_Btn ){	m_Btn.Exec( Time.deltaTime );	}
	}
}
