/*
 * Defines skill rows and fills a static table of them. Each SkillData pairs an eSkillLabel with an
 * array of SkillEffectData, each an effect type plus a float option array. SkillDataTbl.Init
 * builds one row per skill and stores it through the DataTblBase helpers, keyed by its insertion
 * index.
 */
using UnityEngine;
using System;

public class SkillEffectData
{
    public eSkillEffectType	Type;
    /// <summary>
    /// Option values for Type. Every effect built in Init gets three floats, and unused slots get a
    /// zero-filled new float[3].
    /// </summary>
    public float[]			OptValue;
	
    public SkillEffectData(eSkillEffectType type, float[] optValue) {
        Type		= type;
        OptValue	= optValue;
    }
}
/// <summary>
// スキルの効果データを保持するクラス
/// </summary>
public class SkillData {
	//-------- メンバ変数
	public eSkillLabel				Label;
	/// <summary>
	/// Each row in Init holds exactly three effects, and unused slots are filled with
	/// eSkillEffectType.None.
	/// </summary>
	public SkillEffectData[]		Effect;
	/// <summary>
	/// コンストラクタ
	/// </summary>
   public SkillData(eSkillLabel label, SkillEffectData[] effect) {
        Label	= label;
        Effect	= effect;
    }
}

/// <summary>
// スキルデータテーブルクラス
/// </summary>
public class SkillDataTbl : DataTblBase<SkillData>
{
	//-------- クラス関数
	/// <summary>
	/// テーブルを初期化。配列に値を設定
	/// </summary>
	public static void Init() {
		//-------- 配列サイズ指定
		s_Dummy = null;
		// The array size comes from eSkillLabel.Max while ten rows follow. A smaller Max makes a
		// later SetData throw. A larger one leaves the extra slots null with label 0, yet
		// GetData(0) still returns index 0 because the first match wins.
		DataArrInit( (int)eSkillLabel.Max );

		// Starts at -1 so ++ID gives 0 for the first row. C# evaluates arguments left to right, so
		// the trailing ID reads the value just incremented: index and label are always equal, 0
		// through 9.
		int ID		=-1;
        // GetData matches this int label, not SkillData.Label, so a lookup by (int)eSkillLabel
        // finds the matching row only while the rows stay in enum order.
        SetData(++ID, new SkillData( eSkillLabel.None, new SkillEffectData[]{
            new SkillEffectData(eSkillEffectType.None, new float[3] ),
			new SkillEffectData(eSkillEffectType.None, new float[3] ),
			new SkillEffectData(eSkillEffectType.None, new float[3] ),
		}), ID);
        SetData(++ID, new SkillData( eSkillLabel.Heat1, new SkillEffectData[]{
            new SkillEffectData(eSkillEffectType.TempChange, new float[]{ 1.5f, 0, 0 } ),
			new SkillEffectData(eSkillEffectType.None, new float[3] ),
			new SkillEffectData(eSkillEffectType.None, new float[3] ),
		}), ID);
        SetData(++ID, new SkillData( eSkillLabel.IceStart1, new SkillEffectData[]{
            new SkillEffectData(eSkillEffectType.StartTempCheck, new float[]{50f,100f,3f} ),
            new SkillEffectData(eSkillEffectType.StartTempChange, new float[]{-3.364f,0f,0f} ),
            new SkillEffectData(eSkillEffectType.None, new float[3] ),
        }), ID);
        SetData(++ID, new SkillData( eSkillLabel.AttendantRichKid, new SkillEffectData[]{
            new SkillEffectData(eSkillEffectType.Attendant, new float[]{14f,0f,0f} ),
            new SkillEffectData(eSkillEffectType.None, new float[3] ),
            new SkillEffectData(eSkillEffectType.None, new float[3] ),
        }), ID);
        SetData(++ID, new SkillData( eSkillLabel.FireBreath, new SkillEffectData[]{
            new SkillEffectData(eSkillEffectType.TempChangeWhenHot, new float[]{2.5f,0f,0f} ),
            new SkillEffectData(eSkillEffectType.None, new float[3] ),
            new SkillEffectData(eSkillEffectType.None, new float[3] ),
        }), ID);
        SetData(++ID, new SkillData( eSkillLabel.FeverBonus1, new SkillEffectData[]{
            new SkillEffectData(eSkillEffectType.FeverBonus, new float[]{2f,0f,0f} ),
            new SkillEffectData(eSkillEffectType.None, new float[3] ),
            new SkillEffectData(eSkillEffectType.None, new float[3] ),
        }), ID);
        SetData(++ID, new SkillData( 
			eSkillLabel.Bomb1, 
			new SkillEffectData[]{
            	new SkillEffectData( eSkillEffectType.BadEndTempChange, new float[]{ 100f,0f,0f } ),
            	new SkillEffectData(eSkillEffectType.None, new float[3] ),
            	new SkillEffectData(eSkillEffectType.None, new float[3] ),
			}), ID);
        SetData(++ID, new SkillData( eSkillLabel.Cold1, new SkillEffectData[]{
            new SkillEffectData(eSkillEffectType.TempChange, new float[]{-3.684f, 0, 0} ),
			new SkillEffectData(eSkillEffectType.None, new float[3] ),
			new SkillEffectData(eSkillEffectType.None, new float[3] ),
		}),ID);
        SetData(++ID, new SkillData( eSkillLabel.Heat2, new SkillEffectData[]{
            new SkillEffectData(eSkillEffectType.TempChange, new float[]{ 0.364f, 0, 0}),
            new SkillEffectData(eSkillEffectType.None, new float[3] ),
			new SkillEffectData(eSkillEffectType.None, new float[3] ),
		}),ID);
        SetData(++ID, new SkillData( eSkillLabel.FeverBonus2, new SkillEffectData[]{
            new SkillEffectData(eSkillEffectType.FeverBonus, new float[]{99.3f,0f,0f} ),
            new SkillEffectData(eSkillEffectType.None, new float[3] ),
            new SkillEffectData(eSkillEffectType.None, new float[3] ),
        }), ID);
		
	}
}
