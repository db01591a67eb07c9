/*
 * Holds one table row of fixed data for a guest type: labels, entry and exit styles, three skill
 * slots, temperature window, score, target and picture-book settings. Every field except the two
 * temperature limits is public and set once in the constructor. The limits are stored privately
 * and exposed through properties that widen the stored window on every read, using the current
 * equipment level and whether the first tutorial page is done.
 */
using UnityEngine;


/// <summary>
/// キャラクターデータ
/// </summary>
public class CharaData
{
	//ラベル定義
	public eCharaLabel		Label;				//ラベル
	public eAllText			NameTextLabel;		//名前（文言の）

	public eCharaPictureType	PictType;			//キャラ種類

	public eCharaInType			InType;				//入り方タイプ

	public eCharaGoodOutType	GoodOutType;		//グッドタイプ出方

	public eCharaBadOutType		BadOutType;			//バットタイプ出方

	public eSkillLabel[]		Skill;				//スキル

	private float				m_TempLowLimit;					//湯温低温適合値
	private float				m_TempHighLimit;				//湯温高温適合値

	public int				TempGoodNorm;			//湯温ぐっどノルマ

	public int				BaseHumor;				//初期機嫌

	public int				Score;					//得点

	public int				Norm;					//最大達成金額

	//図鑑関連
	public int				PictBookID;				//キャラ図鑑ＩＤ
	public float			PictBookScale;			//キャラ図鑑スケール
	public float			PictBookInfoScale;		//キャラ図鑑説明スケール
	public eAllText			PictBookInfoTextLabel;	//キャラ図鑑説明文


	public CharaData(	eCharaLabel label, eAllText nameTextLabel, eCharaPictureType pictType,
						eCharaInType inType, eCharaGoodOutType goodOutType, eCharaBadOutType badOutType,
						eSkillLabel skill1,eSkillLabel skill2,eSkillLabel skill3,
						float tempLowLimit, float tempHighLimit, int tempGoodNorm, int baseHumor,
						int score, int norm,
						int pictBookID, float pictBookScale, float pictBookInfoScale, eAllText pictBookInfoTextLabel
						)
	{
		Label			= label;
		NameTextLabel	= nameTextLabel;
		PictType		= pictType;
		InType			= inType;
		GoodOutType		= goodOutType;
		BadOutType		= badOutType;
		// There are always exactly three slots. CharaMgr skips any slot whose label value is 0 or
		// below.
		Skill			= new eSkillLabel[3]{skill1,skill2,skill3};

		m_TempLowLimit		= tempLowLimit;
		m_TempHighLimit		= tempHighLimit;

		TempGoodNorm	= tempGoodNorm;

		BaseHumor		= baseHumor;

		Score			= score;

		Norm			= norm;

		PictBookID				= pictBookID;
		PictBookScale			= pictBookScale;
		PictBookInfoScale		= pictBookInfoScale;
		PictBookInfoTextLabel	= pictBookInfoTextLabel;
	}

	/// <summary>
	/// Computed on every read. The low limit drops and the high limit rises by kraanLV ×
	/// KraanLVBonus. Each side moves 2.5 further until the first tutorial page is done. For
	/// example, stored limits of 40 and 42 with level 2 and a bonus of 0.5 give 39 to 43, or 36.5
	/// to 45.5 before the tutorial.
	/// </summary>
	public float TempLowLimit
	{
		get
		{
			float temp = m_TempLowLimit-EquipmentMgr.kraanLV*GameValueDefine.KraanLVBonus;
			if( !GameMgr.isTutorialDone((int)OptionMenu.ePage.First) )
			{
				temp-=2.5f;
			}
			return temp;
		}
	}

	public float TempHighLimit
	{
		get
		{
			float temp = m_TempHighLimit+EquipmentMgr.kraanLV*GameValueDefine.KraanLVBonus;
			if( !GameMgr.isTutorialDone((int)OptionMenu.ePage.First) )
			{
				temp+=2.5f;
			}

			return temp;
		}
	}
}
