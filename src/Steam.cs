/*
 * Spawns up to eight steam effects, one under each child Pos_0 to Pos_7 found, with staggered
 * animation start times. Each frame it shows only those whose threshold the bath temperature has
 * reached.
 */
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
			GameObject posObj = Util.FindChild(this.gameObject, "Pos_" + i.ToString());
			if(posObj == null)
				continue;
			GameObject steamObj = Instantiate( m_SteamEffPrefab ) as GameObject;
			steamObj.transform.parent = posObj.transform;
			steamObj.transform.localPosition = Vector3.zero;

			// エフェクトアニメーションの再生位置をずらす
			Util.FindChild(steamObj, "yukemuri_ef").animation["yuge_anim"].time = 0.375f * i;
			
			// Animation start times are offset by 0.375 s per slot, so slot 7 starts at 2.625 s
			// and the puffs do not move in step.
			m_SteamEff[i] = steamObj;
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
			// Thresholds step by 2.5 from 30, so slot 0 starts at 30 and slot 7 at 47.5. At 35
			// degrees slots 0 to 2 show; at 50 or more all are hidden.
			float startTemp = 30 + 2.5f * i;
			// A missing Pos_ child left its slot empty.
			if(m_SteamEff[i] == null)
				continue;
			m_SteamEff[i].SetActive(startTemp <= temp && temp < 50);
		}
	}
}
