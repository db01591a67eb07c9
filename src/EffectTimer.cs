using UnityEngine;
/// <summary>
/// エフェクトのタイマースクリプト
/// </summary>
[AddComponentMenu("Effect/EffectTimer")]
public class EffectTimer : MonoBehaviour 
{
	bool m_isDestroyMode = false;//!< 削除モードのフラグ
	float m_Timer = 0.0f;//!< タイマーの数値
	/// <summary>
	/// The default lifetime is 100 seconds until SetLifeTime is called.
	/// </summary>
	float m_LifeTime = 100;//!< エフェクトの寿命

	/// <summary>
	/// エフェクトの寿命の設定
	/// </summary>
	/// <param name="time">寿命の時間.</param>
	/// <param name="isDestroyMode">削除モードならtrue.</param>
	public void SetLifeTime(float time, bool isDestroyMode)
	{
		m_LifeTime = time;
		m_isDestroyMode = isDestroyMode;
	}

	/// <summary>
	/// 更新処理
	/// </summary>
	void Update()
	{
		m_Timer += Time.deltaTime;
		// In non-destroy mode the object is only deactivated. Its timer is not reset, so
		// reactivating it hides it again on the next frame.
		if(m_LifeTime < m_Timer)
		{
			if(m_isDestroyMode)
			{
				GameObject.Destroy(this.gameObject);
			}
			else
			{
				this.gameObject.SetActive(false);
			}
		}
	}
}
