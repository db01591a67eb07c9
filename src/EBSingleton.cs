/*
 * Gives each subclass T one shared instance: GetInstance returns the cached one, or else takes one
 * from the scene, or else creates a GameObject named after T, and calls InitInstance when it first
 * caches it.
 */
using UnityEngine;

/// <summary>
/// シングルトン基底クラス
/// </summary>
public class EBSingleton<T> : MonoBehaviour where T : EBSingleton<T>
{
	private static T s_Instance = null;

	/// <summary>
	/// インスタンスを取得する（シーンに無ければ作成する）
	/// </summary>
	public static T GetInstance()
	{
		if( s_Instance != null )
		{
			return s_Instance;
		}

		T obj = (T)GameObject.FindObjectOfType(typeof(T));
		if( obj == null )
		{
			obj = new GameObject(typeof(T).Name).AddComponent<T>();
		}

		// 作成時のAwakeの中で取得済みなら初期化は済んでいる
		if( s_Instance == null )
		{
			s_Instance = obj;
			s_Instance.InitInstance();
		}
		return s_Instance;
	}

	/// <summary>
	/// インスタンス初期化（最初に取得された時に一度だけ呼ばれる）
	/// </summary>
	protected virtual void InitInstance()
	{
	}
}
