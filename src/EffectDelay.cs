using UnityEngine;
/// <summary>
/// エフェクトを遅延させる
/// </summary>
public class EffectDelay : MonoBehaviour 
{
	float m_DelaySec;//!< 遅延時間
	float m_Timer;//!< タイマー
	GameObject m_Effect;//!< エフェクトのゲームオブジェクト

	/// <summary>
	/// エフェクトの遅延をセットする
	/// </summary>
	/// <param name="DelaySec">Delay.</param>
	/// <param name="EffectObj">Effect object.</param>
	public static void SetEffectDelay(float DelaySec, GameObject EffectObj)
	{
		// A separate holder object runs the timer, because the effect itself is deactivated and
		// its own Update would not run.
		GameObject obj = new GameObject();
		obj.name = "DelayEffect_" + EffectObj.name;
		obj.transform.parent = EffectObj.transform.parent;

		EffectDelay comp = obj.AddComponent<EffectDelay>();

		comp.m_Timer = 0;
		comp.m_DelaySec = DelaySec;
		comp.m_Effect = EffectObj;
		comp.m_Effect.SetActive(false);
	}

	/// <summary>
	/// 更新処理
	/// </summary>
	void Update()
	{
		m_Timer += Time.deltaTime;

		// The effect activates on the first frame after the delay has passed, then the holder
		// removes itself. It is never reactivated earlier.
		if(m_DelaySec < m_Timer)
		{
			m_Effect.SetActive(true);
			GameObject.Destroy(this.gameObject);
		}
	}
}
