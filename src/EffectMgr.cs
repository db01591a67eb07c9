using System;
using UnityEngine;

/// <summary>
/// エフェクトの再生
/// </summary>
public class EffectMgr : EBSingleton<EffectMgr> 
{
	public GameObject[] EffectPrefab;//!< エフェクトプレハブ
	
	protected override void InitInstance () 
	{
	}
	
	/// <summary>
	/// エフェクト発生のコア部分
	/// </summary>
	/// <returns>The effect core.</returns>
	/// <param name="Label">ラベル.</param>
	/// <param name="Parent">親.</param>
	/// <param name="LocalPos">ローカル位置.</param>
	/// <param name="isChild">子フラグ.</param>
	/// <param name="isOneshot">ワンショットフラグ.</param>
	GameObject CreateEffectCore(eEffectLabel Label, GameObject Parent, Vector3 LocalPos, bool isChild, bool isOneshot)
	{
		// Label is used as an index into EffectPrefab, so the array order must match the
		// eEffectLabel values.
		GameObject newObj = Instantiate(EffectPrefab[(int)Label]) as GameObject;

		// Without a parent, or with isChild false, LocalPos acts as a world position because the
		// object has no parent.
		if(Parent != null && isChild == true)
		{
			newObj.transform.parent = Parent.transform;
		}

		newObj.transform.localPosition = LocalPos;

		// One-shot effects delete themselves once all their animations and particles are done.
		if(isOneshot)
		{
			newObj.AddComponent<EffectOneShot>();
		}

		return newObj;
	}

	/// <summary>
	/// エフェクトの発生
	/// </summary>
	/// <returns>The create.</returns>
	/// <param name="Label">ラベル.</param>
	/// <param name="Pos">場所.</param>
	public GameObject Create(eEffectLabel Label, Vector3 Pos)
	{
		return CreateEffectCore(Label,null,Pos,false,false);
	}

	/// <summary>
	/// ワンショットのエフェクト生成
	/// </summary>
	/// <returns>The oneshot.</returns>
	/// <param name="Label">ラベル.</param>
	/// <param name="Pos">場所.</param>
	public GameObject CreateOneshot(eEffectLabel Label, Vector3 Pos)
	{
		return CreateEffectCore(Label,null,Pos,false,true);
	}

	/// <summary>
	/// 子エフェクトの生成
	/// </summary>
	/// <returns>The child.</returns>
	/// <param name="Label">ラベル.</param>
	/// <param name="Parent">親.</param>
	/// <param name="localPos">ローカル場所.</param>
	public GameObject CreateChild(eEffectLabel Label, GameObject Parent, Vector3 localPos)
	{
		return CreateEffectCore(Label,Parent,localPos,true,false);
	}

	/// <summary>
	/// 一回のみ再生する子エフェクトの生成
	/// </summary>
	/// <returns>The child oneshot.</returns>
	/// <param name="Label">ラベル.</param>
	/// <param name="Parent">親.</param>
	/// <param name="localPos">ローカル場所.</param>
	public GameObject CreateChildOneshot(eEffectLabel Label, GameObject Parent, Vector3 localPos)
	{
		return CreateEffectCore(Label,Parent,localPos,true,true);
	}

	/// <summary>
	/// 風呂に入った状態のキャラクターのエフェクトの生成
	/// </summary>
	/// <returns>The character effect.</returns>
	/// <param name="Label">ラベル.</param>
	/// <param name="ParentChara">親キャラクター</param>
	/// <param name="LocalPos">ローカル座標.</param>
	public GameObject CreateCharaEffect(eEffectLabel Label, Chara ParentChara, Vector3 LocalPos, EffectChara.eType Type)
	{
		// The effect is parented to the character and destroys itself when the character's bathing
		// state no longer matches Type.
		GameObject newObj = CreateEffectCore(Label, ParentChara.gameObject, LocalPos, true, false);

		EffectChara comp = newObj.AddComponent<EffectChara>();
		comp.Init(ParentChara,Type);

		return newObj;
	}
}
