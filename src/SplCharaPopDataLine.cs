/*
 * Holds one splash-character spawn row: its settings, the gen checks that gate it and the
 * candidate characters, plus a total of their Rate values.
 */
using UnityEngine;

public class SplCharaPopDataLine {
	//-------- メンバ変数
	public int						ID;
	public int						SetLevel;		// このキャラ出現を使用するレベル
	public CharaPopData[]			Data;
	// スプラッシュキャラ出現用データ
	public float					GenRate;		// GenRate/出現確率
	public int						GenDist;		// +-GenDist/出現距離。この距離内にスプラッシュキャラがいるなら出ない
	public int						RustFlag;		// 1/錆傷を作る要素があるデータ
    public SplCharaGenCheck[]		GenCheckData;	// このキャラを出してよい要素が入った奴
	//-------- パブリック関数
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public SplCharaPopDataLine(int id, int setLevel, float genRate, int genDist, int rustFlag, SplCharaGenCheck[] genCheckData, CharaPopData[] data) {
		ID			= id;
		SetLevel	= setLevel;
		Data		= data;
        GenRate		= genRate;
        GenDist		= genDist;
        RustFlag	= rustFlag;
        GenCheckData= genCheckData;
	}
    /// <summary>
    /// Recomputed on every read by summing Data[i].Rate; an empty Data array gives 0.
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
