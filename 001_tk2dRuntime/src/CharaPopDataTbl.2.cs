using UnityEngine;

/// <summary>
// キャラ出現データを保持するクラスを束ねるクラス用リスト
/// </summary>
public class CharaPopData
{
    public eCharaLabel		Label;
    public float			Rate;
    public int				MaxNum;
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public CharaPopData(eCharaLabel label, float rate, int maxNum) {
        Label	= label;
        Rate	= rate;
        MaxNum	= maxNum;
    }
}
/// <summary>
/// One set of weighted candidates. ID orders the sets within a SetLevel, and each Rate is a weight
/// relative to the other entries, not a probability.
/// </summary>
public class CharaPopDataLine {
	//-------- メンバ変数
	public int					ID;
	public int					SetLevel;		// キャラデータセットのレベル
	public CharaPopData[]		Data;			// 出現するキャラの一覧
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public CharaPopDataLine(int id, int setLevel, CharaPopData[] data) {
		ID			= id;
		SetLevel	= setLevel;
		Data		= data;
	}
	//-------- パブリック関数
    /// <summary>
    // レートを取得
    /// </summary>
    public float GetRate(int DataNo) {
		// An out-of-range index gets weight 0, so it can never be drawn.
		if( DataNo<0 || Data.Length<=DataNo ) return 0f;
		
		// LowRate starts at 1, so it only drops below 1 when some entry has a Rate under 1. With
		// weights like 20 or 50 it stays 1, and the faucet bonus below applies only if an entry's
		// Rate is exactly 1.
		float LowRate = 1f;
        for (int i = 0; i < Data.Length; i++) {
            if (Data[i].Rate < LowRate) LowRate = Data[i].Rate;
        }
        float result = Data[DataNo].Rate;
		// Every entry that ties for the lowest rate gets the bonus. For example, with faucetLV 2 a
		// Rate of 1 becomes 2.
		if( LowRate==result ) result+=0.5f* EquipmentMgr.faucetLV;
        return result;
    }
    /// <summary>
    /// RateMax is the raw sum without the faucet bonus, while LotChara steps through GetRate. When
    /// the bonus applies, the bands overrun RateMax, and the entries past the end become harder to
    /// draw.
    /// </summary>
    public float RateMax {
        get{
            float max = 0;
            for (int i = 0; i < Data.Length;i++ ) {
                max += Data[i].Rate;
            }
            return max;
        }
    }
}

public class CharaPopDataTblBase : DataTblBase<CharaPopDataLine>
{
	public CharaPopDataTblBase() {
	}
	//-------- クラス関数
	/// <summary>
	/// キャラを指定の比率で抽選
	/// </summary>
	public static eCharaLabel LotChara(int ID) {
		for( int i=0; i<s_Data.Length; i++ ) {
			if( ID==s_Data[i].ID ) {
				float Max = s_Data[i].RateMax;
				// Lot lies in [0, Max], and Random.value can return exactly 1. If Lot equals Max,
				// no band matches, and the draw falls through to TestOyaji.
				float Lot = Random.value * Max;
				float CurMax = 0;
				for( int j=0; j<s_Data[i].Data.Length; j++ ) {
					if( CurMax<=Lot && Lot<(CurMax+s_Data[i].GetRate(j)) ) {
                        // If the drawn guest is already at MaxNum, the draw is not retried. It
                        // yields TestOyaji instead.
                        if (EBSingleton<CharaMgr>.GetInstance().GetCharaNum(s_Data[i].Data[j].Label) < s_Data[i].Data[j].MaxNum) {
                            return s_Data[i].Data[j].Label;
                        }else{
                            return eCharaLabel.TestOyaji;
                        }
					}
					CurMax += s_Data[i].GetRate(j);
				}
			}
		}
		// This is also the result when no line has this ID.
		return eCharaLabel.TestOyaji;
	}
	// Staticの関数
	public static int GetNextID(int ID,int SetLevel) {
		int MinID = -1;				// 出現するキャラの最も小さいタイプキャラのデータID
        int NextID = -1;            // 今回のIDの次に大きいデータID
        for (int i = 0; i < s_Data.Length; i++) {
			if( s_Data[i].SetLevel != SetLevel ) continue;		// セットレベルが異なるので無視
			
            if (MinID == -1 || s_Data[i].ID < MinID) MinID = s_Data[i].ID;
			
            if (ID < s_Data[i].ID) {			// キャラパターンの変更。今回のIDよりも大きい
                if (NextID == -1 || s_Data[i].ID < NextID) NextID = s_Data[i].ID;
            }
        }
		
        if (NextID != -1) return NextID;
		
		// No line has this SetLevel, so -1 is returned.
		if( MinID==-1 ) Debug.Log("LotTblError");
		
        return MinID; 
    }
}
