//--------------------------------------------------------
//データ構造
//--------------------------------------------------------

public class	CharaState
{
	/// <summary>
	/// Selects the CharaData row when LoadSaveData rebuilds the guest.
	/// </summary>
	public eCharaLabel	m_Label;		//キャララベル
	public int			m_Humor;		//機嫌
	public int			m_GoodCount;	//Good回数
}
