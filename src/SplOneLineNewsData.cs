/*
 * Holds one row of the special one-line news table, its ID, level, generation rate, RustFlag,
 * generation check and text label, all set once through the constructor.
 */
using UnityEngine;

/// <summary>
/// 1行情報データ
/// </summary>
public class SplOneLineNewsData
{
    /// <summary>ID</summary>
    public int ID;
    /// <summary>設定感性レベル</summary>
    public int SetLevel;
    /// <summary>生成確率</summary>
    public float GenRate;
    /// <summary>ラストぺここかどうか　ー１ならラストペここでは絶対でない.0ならばラストペここでしか発生しない　１なら両方あり</summary>
    public int RustFlag;
    /// <summary>生成チェックタイプ</summary>
    public SplOneLineNewsGenCheck GenCheckData;
    /// <summary>AllTextのラベル</summary>
    public eAllText MesTextLabel;

	// Constructor
	public SplOneLineNewsData(int id, int setLevel, float genRate, int rustFlag, SplOneLineNewsGenCheck genCheckData, eAllText mesTextLabel)
	{
        ID = id;
        SetLevel = setLevel;
        GenRate = genRate;
        RustFlag = rustFlag;
        GenCheckData = genCheckData;
        MesTextLabel = mesTextLabel;
	}
}
