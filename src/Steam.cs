using UnityEngine;

/// <summary>
/// お湯の温度に応じて表示するスチームエフェクトのスクリプト
/// </summary>
public class Steam : MonoBehaviour 
{
	public GameObject       m_SteamEffPrefab;   //!< スチームエフェクトのプレハブ
	GameObject[]            m_SteamEff;         //!< スチームエフェクター

	/// <summary>
	/// 起動時処理
	/// </summary>
	void Awake()
	{
		m_SteamEff = new GameObject[8];
		
		for(int i = 0; i < 8; i++)
		{
			GameObject Obj = Util.FindChild(this.gameObject, "Pos_" + i.ToString());
			if(Obj == null)
				continue;
			GameObject obj = Instantiate( m_SteamEffPrefab ) as GameObject;
			obj.transform.parent = Obj.transform;
			obj.transform.localPosition = Vector3.zero;

			// エフェクトアニメーションの再生位置をずらす
			Util.FindChild(obj, "yukemuri_ef").animation["yuge_anim"].time = 0.375f * i;
			
			m_SteamEff[i] = obj;
		}
	}

	/// <summary>
	/// 更新
	/// </summary>
	void Update()
	{
		float temp = BathTempMgr.temp;
		for(int i = 0; i < 8; i++)
		{
			// Emitter i shows from 30 + 2.5 × i degrees up to just under 50; for example, emitter
			// 3 starts at 37.5. Above 50 all of them are hidden.
			float a = 30 + 2.5f * i;
			// A missing Pos_ child left its slot empty.
			if(m_SteamEff[i] == null)
				continue;
			m_SteamEff[i].SetActive(a <= temp && temp < 50);
		}
	}
}
