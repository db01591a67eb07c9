using UnityEngine;
using System.Collections;

public class ShopManage :  MonoBehaviour {
	// 商品アイテム
	public enum eShopItem{
		Leaflet_Free = 0,				// トライアル
		Leaflet_x10,					// チラシ　10枚
		Leaflet_x60,					// チラシ　60枚
		Leaflet_x120,					// チラシ　100枚
		Leaflet_x480,					// チラシ　500枚
		Leaflet_x1000,					// チラシ　999枚
		Max,
	}

	// 商品情報
	public class ShopItemData{

		public eShopItem ItemType;		// 商品アイテムタイプ
		public string ItemName;			// 商品名
		public string Summary;			// 概要説明
		public string Price;			// 価格

		// コンストラクタ
		public ShopItemData(eShopItem itemType, string itemName, string summary, string price){ ItemType = itemType; ItemName = itemName; Summary = summary; Price = price; }
		public ShopItemData(){}
	}

	private static ShopItemData[] s_ShopItemList = null;

	// 商品情報配列
	public static ShopItemData[] shopItemList{
		get { return s_ShopItemList; }
	}

	private static ShopManage s_Instance = null;
	private enum eState{
		Init,
		Wait,
		Buy,
		ConsumePurchase,
		Error,
		End,
	}
	private eState		m_State;		///< ステータス
	private bool		m_Result;		///< 結果
	private bool		m_Supported;		///< 課金サポート有無
	private System.Collections.ArrayList m_ConsumeList;

	//**************AndroidPlus用********************//
	private AndroidMesWindow wnd;

	//********************初期化*********************//
	//プロダクトID一覧
	private string[] g_Product_Identifier = new string[] { "eanbai_leaflet_free_dummy","eanbai_leaflet_tier1","eanbai_leaflet_tier3",
		"eanbai_leaflet_tier5","eanbai_leaflet_tier8","eanbai_leaflet_tier10" };

	readonly string g_PublicKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";

	void Awake( ){
		//インスタンスが無かったら生成される。
		if(s_Instance == null){
			//Instance←このスクリプト自身。
			s_Instance = this;

			//商品リスト確保
			s_ShopItemList = new ShopItemData[(int)eShopItem.Max];

			//商品リスト設定
			s_ShopItemList[0] = new ShopItemData(eShopItem.Leaflet_Free,	AllText.GetText(eAllText.IABN_Leaflet_FREE),	AllText.GetText(eAllText.IABS_Leaflet_FREE),	string.Empty);
			s_ShopItemList[1] = new ShopItemData(eShopItem.Leaflet_x10,		AllText.GetText(eAllText.IABN_Leaflet10),		AllText.GetText(eAllText.IABS_Leaflet10),		string.Empty);
			s_ShopItemList[2] = new ShopItemData(eShopItem.Leaflet_x60,		AllText.GetText(eAllText.IABN_Leaflet60),		AllText.GetText(eAllText.IABS_Leaflet60),		string.Empty);
			s_ShopItemList[3] = new ShopItemData(eShopItem.Leaflet_x120,	AllText.GetText(eAllText.IABN_Leaflet120),	AllText.GetText(eAllText.IABS_Leaflet120),	string.Empty);
			s_ShopItemList[4] = new ShopItemData(eShopItem.Leaflet_x480,	AllText.GetText(eAllText.IABN_Leaflet480),	AllText.GetText(eAllText.IABS_Leaflet480),	string.Empty);
			s_ShopItemList[5] = new ShopItemData(eShopItem.Leaflet_x1000,	AllText.GetText(eAllText.IABN_Leaflet1000),	AllText.GetText(eAllText.IABS_Leaflet1000),	string.Empty);
		}
		else{
			//Instanceが存在していたら、自分自身を破棄する
			if(s_Instance != this){
				GameObject.Destroy (this.gameObject);
			}
		}
	}

	private eShopItem m_ItemID = eShopItem.Leaflet_x10;

	//***********Startメソッド*************//
	void Start() {
		//基本初期化
		GameObject aobj = new GameObject("AndroidMesWindow");
		wnd = aobj.AddComponent<AndroidMesWindow >();
		aobj.transform.parent = transform;
		Debug.Log ("Create AndroidMesWindow");

		//状態初期化
		m_State = eState.Init;
		m_ItemID = eShopItem.Max;
		m_Result = false;
		m_Supported = false;
		m_ConsumeList = new System.Collections.ArrayList ();

		//レシーバは都度登録、終了時に破棄
		GoogleIABManager.billingSupportedEvent += ShopManage_Supported;
		GoogleIABManager.billingNotSupportedEvent += ShopManage_NotSupported;
		GoogleIABManager.queryInventorySucceededEvent += ShopManage_InventorySuccess;
		GoogleIABManager.queryInventoryFailedEvent += ShopManage_InventoryFailed;
		GoogleIABManager.purchaseSucceededEvent += ShopManage_PurchaseSuccess;
		GoogleIABManager.purchaseFailedEvent += ShopManage_PurchaseFailed;
		GoogleIABManager.consumePurchaseSucceededEvent += ShopManage_ConsumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += ShopManage_ConsumePurchaseFailedEvent;


#if UNITY_ANDROID
		// 初期化
		GoogleIAB.init(g_PublicKey);
		// 保存チェック
		GoogleIAB.queryInventory(g_Product_Identifier);
#endif
	}

	void OnDestroy()
	{
		GoogleIABManager.billingSupportedEvent -= ShopManage_Supported;
		GoogleIABManager.billingNotSupportedEvent -= ShopManage_NotSupported;
		GoogleIABManager.queryInventorySucceededEvent -= ShopManage_InventorySuccess;
		GoogleIABManager.queryInventoryFailedEvent -= ShopManage_InventoryFailed;
		GoogleIABManager.purchaseSucceededEvent -= ShopManage_PurchaseSuccess;
		GoogleIABManager.purchaseFailedEvent -= ShopManage_PurchaseFailed;
		GoogleIABManager.consumePurchaseSucceededEvent -= ShopManage_ConsumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= ShopManage_ConsumePurchaseFailedEvent;
	}

	//***********Updateメソッド****************//
	void Update() {

		switch( m_State ){
			case eState.Init:
				break;
			case eState.Wait:
				// コンシューム要求があるか？
				if( 1 <= m_ConsumeList.Count ){
					// コンシューム要求
					GoogleIAB.consumeProduct((string)m_ConsumeList[0]);
					m_State = eState.ConsumePurchase;
				}
				break;
			case eState.Buy:
				break;
				
			case eState.Error:
				//「移行中画面」の終了を待ってから終了
				if( AndroidMesWindow.CheckMessageEnd() != 0 ){
					m_State = eState.End;
				}
				break;
			case eState.End:
				break;
		}
	}

	/// <summary>
	/// 購入要求
	/// </summary>
	/// <param name="item_id">商品ID</param>
	/// <returns>結果</returns>
	private bool requestBuy( eShopItem item_id ){
		// ロード中か？
		if( m_State != eState.Wait ){
			Debug.Log ("Request Buy Non Wait");
			return false;
		}
		// サポート外か？
		if( !m_Supported ){
			Debug.Log ("Request Buy Un Supported");
			AndroidMesWindow.SetMessage(string.Empty, AllText.GetText(eAllText.SS_BadRequest) );
			m_State = eState.Error;
			return true;
		}
		// 購入要求
		return ShopManage_PurchaseProduct(item_id);
	}

	private bool requestRestore(){
		return true;
	}

	/// <summary>
	/// 終了待ち
	/// </summary>
	/// <returns>true:終了</returns>
	private bool isEndBuy(){
		return ( eState.Wait == m_State )||( eState.End == m_State );
	}
	/// <summary>
	/// 購入結果
	/// </summary>
	/// <returns>true:成功 / false:失敗</returns>
	private bool isSuccessBuy(){
		return m_Result;
	}

	/*--レシーバメソッド---*/
	public void ShopManage_Supported()
	{
			m_Supported = true;
			m_State = eState.Wait;
	}

	public void ShopManage_NotSupported(string error)
	{
			m_Supported = false;
			m_State = eState.Wait;
	}

	/// <summary>
	/// 購入済リストの読み込み成功
	/// </summary>
	/// <param name="purchases">購入済リスト</param>
	/// <param name="skus">商品リスト</param>
	public void ShopManage_InventorySuccess( System.Collections.Generic.List<GooglePurchase> purchases, System.Collections.Generic.List<GoogleSkuInfo> skus )
	{
		foreach( GooglePurchase p in purchases ){
			Debug.Log ("Restore Product : " + p.ToString());
			//レストア
			//プロダクト・アイデンティファイアーのIDと比較して、一致したらコンシュームする（新仕様では『購入』時にすると元に戻せないので、再ダウンロード要求時に行う）
			for( int i = 0 ; i < g_Product_Identifier.Length ; i++ ){
				if( p.productId == g_Product_Identifier[i] ){

					//アイテムタイプで分岐
					switch( (eShopItem)i ){
						case eShopItem.Leaflet_x10:			GameMgr.recoverPotNum += 3;		break;
						case eShopItem.Leaflet_x60:			GameMgr.recoverPotNum += 10;	break;
						case eShopItem.Leaflet_x120:		GameMgr.recoverPotNum += 20;	break;
						case eShopItem.Leaflet_x480:		GameMgr.recoverPotNum += 30;	break;
						case eShopItem.Leaflet_x1000:		GameMgr.recoverPotNum += 50;	break;
					}
					//※◆◆課金時間融合対応
					FoxPlugin.sendLtv(s_FoxShopBuyID);

					//より確実にセーブするためにここでもセーブ
					SaveMgr.Save(false);

					//コンシュームを後処理で追加
					m_ConsumeList.Add(p.productId);
				}
			}

		}
	}
	public void ShopManage_InventoryFailed( string error )
	{
			Debug.Log ("Restore Failed...");
	}

	//コンシューム完了
	public void ShopManage_ConsumePurchaseSucceededEvent( GooglePurchase purchases )
	{
		Debug.Log ("ConsumePurchaseSucceededEvent:" + purchases.productId);

		m_ConsumeList.Remove( purchases.productId );
		m_State = eState.Wait;
	}

	//コンシューム失敗
	public void ShopManage_ConsumePurchaseFailedEvent( string error )
	{
		Debug.Log ("ConsumePurchaseFailedEvent:" + error);
		// 未処理はスルー

		m_State = eState.Wait;
	}

	static private int s_FoxShopBuyID = 1986;

	/// <summary>
	/// 商品購入
	/// </summary>
	///	<param name="item_id">商品ID</param>
	/// <returns>処理結果</returns>
	public bool ShopManage_PurchaseProduct( eShopItem item_id ){
		// 購入要求
		Debug.Log ("Purchase Product : " + item_id.ToString());
		GoogleIAB.purchaseProduct( g_Product_Identifier[(int)item_id] );
		m_Result = false;
		m_State = eState.Buy;
		return true;
	}

	/// <summary>
	/// 購入成功
	/// </summary>
	/// <param name="purchase">購入済</param>
	public void ShopManage_PurchaseSuccess( GooglePurchase purchase )
	{
		Debug.Log ("Purchase Success : " + purchase.productId);

		// プロダクトIDに対応するアイテムの効果を適用する
		for( int i=0 ; i<g_Product_Identifier.Length ; i++ ){
			if( purchase.productId == g_Product_Identifier[i] ){
				//アイテムタイプで分岐
				switch( (eShopItem)i ){
					case eShopItem.Leaflet_x10:			GameMgr.recoverPotNum += 3;		break;
					case eShopItem.Leaflet_x60:			GameMgr.recoverPotNum += 10;	break;
					case eShopItem.Leaflet_x120:		GameMgr.recoverPotNum += 20;	break;
					case eShopItem.Leaflet_x480:		GameMgr.recoverPotNum += 30;	break;
					case eShopItem.Leaflet_x1000:		GameMgr.recoverPotNum += 50;	break;
				}
				//※◆◆課金時間融合対応
				FoxPlugin.sendLtv(s_FoxShopBuyID);

				//より確実にセーブするためにここでもセーブ
				SaveMgr.Save(false);

				//コンシューム
				GoogleIAB.consumeProduct(purchase.productId);
				m_ConsumeList.Add(purchase.productId);

				m_State = eState.ConsumePurchase;
				break;
			}
		}

		m_Result = true;
		// コンシューム発生時以外は待機状態へ
		if( m_State != eState.ConsumePurchase ){
			m_State = eState.Wait;
		}
	}

	/// <summary>
	/// 購入失敗
	/// </summary>
	/// <param name="error">エラー内容</param>
	public void ShopManage_PurchaseFailed( string error )
	{
		Debug.Log ("Purchase Failed : " + error);

		// 未処理はスルー
		if( error.Contains("Item Already Owned") ){
			// 購入済み
			m_Result = true;
		}
		else{
			// 失敗
			m_Result = false;
		}
		m_State = eState.Wait;
	}
	/*--レシーバメソッド---*/

	static public bool RequestBuy( eShopItem item_id ){
		// 購入要求
		if( null != s_Instance ){
			return s_Instance.requestBuy( item_id );
		}
		return false;
	}

	static public bool RequestRestore(){
		// レストア要求
		if( null != s_Instance ){
			return s_Instance.requestRestore();
		}
		return false;
	}

	static public bool IsEndBuy(){
		// 終了待ち
		if( null != s_Instance ){
			return s_Instance.isEndBuy();
		}
		return false;
	}
	static public bool IsSuccessBuy(){
		// 結果
		if( null != s_Instance ){
			return s_Instance.isSuccessBuy();
		}
		return false;
	}
}
