/*
 * Singleton for the title scene. Its mode stays Title because nothing here changes it, and it
 * holds the static norenPush and norenPotNum counters, which live outside any instance.
 */
using UnityEngine;

/// <summary>
/// タイトルのメイン処理クラス（タイトルシーンのコードはここに無いため、呼ばれる分だけ）
/// </summary>
public class TitleMain : EBSingleton<TitleMain> {

	public enum eMode
	{
		Title,		// タイトル
	}

	/// タイトルのモードを取得する
	public eMode mode {get {return this.m_Mode;}}

	/// のれんを押した回数、のれんで得たポット数（セーブデータに入る）
	private static int	s_NorenPush = 0;		public	static	int		norenPush	{ get { return s_NorenPush; } set{ s_NorenPush = value; } }
	private static int	s_NorenPotNum = 0;		public	static	int		norenPotNum	{ get { return s_NorenPotNum; } set{ s_NorenPotNum = value; } }

	private eMode	m_Mode = eMode.Title;
}
