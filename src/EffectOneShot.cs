/*
 * Destroys its GameObject once playback is over, checked every frame. It stays while any Animation
 * on itself or its children is playing, or failing that, while any ParticleSystem there is still
 * alive. With neither kind present it is destroyed on its first Update.
 */
using UnityEngine;
/// <summary>
/// ワンショットエフェクトスクリプト
/// </summary>
[AddComponentMenu("Effect/Effect_OneShot")]
public class EffectOneShot : MonoBehaviour 
{
	public void Start () 
	{
	}
	
	public void Update () 
	{
		// アニメーションやパーティクルの再生が終わっているか試す
		bool bAnimationPlaying = false;
		
		Animation[] anims = GetComponentsInChildren<Animation>();
		if (anims != null)
		{
			foreach (Animation anim in anims)
			{
				if (anim.isPlaying)
				{
					bAnimationPlaying = true;
					break;
				}
			}
		}
		
		if (bAnimationPlaying == false)
		{
			// パーティクルが残っているか試す
			ParticleSystem[] systems = gameObject.GetComponentsInChildren<ParticleSystem>();
			if (systems != null)
			{
				foreach (ParticleSystem system in systems)
				{
					// パーティクルが残っていれば再生は終わっていない
					if (system.IsAlive())
					{
						bAnimationPlaying = true;
						break;
					}
				}
			}
		}
		
		// 再生が終わっていたら削除
		if (bAnimationPlaying == false)
		{
			GameObject.Destroy(gameObject);
		}
	}
}
