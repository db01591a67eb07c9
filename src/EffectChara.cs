/*
 * Destroys itself once its character leaves the matching state, checked every frame: Bathing needs
 * the Bathing mode, and BathingHot also needs the Hot sub-mode. Init must come before the first
 * Update, which reads m_Parent.
 */
using System;
using UnityEngine;
/// <summary>
/// キャラクターにつくエフェクト
/// </summary>
[AddComponentMenu("Effect/EffectChara")]
public class EffectChara : MonoBehaviour 
{
	public enum eType
	{
		Bathing,
		BathingHot,
	}

	eType m_Type;
	Chara m_Parent;//!<親キャラクターの参照

	/// <summary>
	/// パーツの取得
	/// </summary>
	/// <param name="ParentChara">Parent chara.</param>
	/// <param name="Type">Type.</param>
	public void Init(Chara ParentChara, eType Type)
	{
		m_Parent = ParentChara;
		m_Type = Type;
	}
	
	/// <summary>
	/// 更新処理
	/// </summary>
	public void Update () 
	{	
		bool isDestroy = false;

		switch(m_Type)
		{
			case eType.Bathing:
				if(m_Parent.mode != Chara.eMode.Bathing)
					isDestroy = true;
				break;
			case eType.BathingHot:
				// Either condition failing ends the hot effect, so leaving the Hot sub-mode while
				// still bathing removes it.
				if(m_Parent.mode != Chara.eMode.Bathing || m_Parent.subMode != Chara.eBathing.Hot)
					isDestroy = true;
				break;
		}

		if(isDestroy)
			GameObject.Destroy(gameObject);
	}
}
