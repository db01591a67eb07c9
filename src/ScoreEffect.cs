/*
 * A floating score popup that rises, pauses, then homes in on a fixed point and adds its score
 * there. It moves up at m_Vec for just over 0.5 s and holds still for about 0.3 s. It then steers
 * toward m_Target until within 0.1 in x and y, passes its score to GameUIMgr.AddDispScore and
 * destroys itself. SetScore stores the value and draws it as digits.
 */
using UnityEngine;

/// <summary>
/// スコアのエフェクト
/// </summary>
public class ScoreEffect : MonoBehaviour
{
	float m_Timer;		//!< エフェクトのタイマー
	Vector3 m_Vec = new Vector3(0, 0.4f, 0);//!< ベクトル
	int m_Step;			//!< 実行回数
	int m_Score;		//!< スコア
	Vector3 m_Target = new Vector3(0, 0.7075777f, 0);//!< ターゲット

	/// <summary>
	/// 起動時の処理
	/// </summary>
	void Awake()
	{
		this.transform.position += new Vector3(0, 0.1f, 0);
	}

	/// <summary>
	/// スコアを設定する
	/// </summary>
	/// <param name="Score">Score.</param>
	public void SetScore(int Score)
	{
		m_Score = Score;

		Util.CommonSetNum( this.gameObject, "0", "Game_Ojisan", 4, Score);
	}

	/// <summary>
	/// 更新処理
	/// </summary>
	void Update()
	{
		m_Timer += Time.deltaTime;

		

		if(m_Step == 0)
		{
			this.transform.position += m_Vec * Time.deltaTime;

			if(0.5f < m_Timer)
			{
				m_Timer = 0;
				m_Step++;
			}
		}
		else if(m_Step == 1)
		{
			if(0.3f < m_Timer)
			{
				m_Timer = 0;
				m_Step++;
			}
		}
		else
		{
			Vector3 temp = new Vector3(0, 0, 0);
				temp.x = m_Target.x - this.transform.position.x;

				temp.y = m_Target.y - this.transform.position.y;

			// 前のベクトルに目標への差分を加算する
			m_Vec = m_Vec * 0.95f + temp * 0.3f;

			// The velocity keeps 95% of itself and adds 30% of the remaining offset each frame, so
			// the popup curves toward the target; z of the velocity stays 0.
			this.transform.position += m_Vec * Time.deltaTime * 2.0f;

			Vector3 pos = this.transform.position;
			pos.z = 0;
			// z is zeroed so that only the x-y distance decides arrival.
			if(Vector3.Magnitude(m_Target - pos) < 0.1f)
			{
				EBSingleton<GameUIMgr>.GetInstance().AddDispScore(m_Score);
				GameObject.Destroy(this.gameObject);
				return;
			}
		}
	}
}
