/*
 * Picks a display language once from the device's system language and returns text by label from
 * one of two per-language string arrays kept in the base class. CheckLanguage should run before
 * any lookup. Until it does, s_Lang keeps its JP default. GetText and GetAllText both index the
 * arrays by eAllText's integer value, so the enum's order and the arrays' order must match.
 */
using UnityEngine;

public class AllText : AllTextData {
	
	/// <summary>
	/// Starts as JP, so lookups made before CheckLanguage return Japanese text.
	/// </summary>
	private static eText s_Lang = eText.JP;
	public static void CheckLanguage(){
		// Every system language other than Japanese, including an unknown one, maps to EN.
		if (Application.systemLanguage == SystemLanguage.Japanese)
		{
			s_Lang = eText.JP;
			Debug.Log(Application.systemLanguage.ToString() + " : AppLang JP");
		}
		else
		{
			s_Lang = eText.EN;
			Debug.Log(Application.systemLanguage.ToString() + " : AppLang EN");
		}
	}
	public static bool isJP{
		get{return s_Lang == eText.JP;}
	}
	
	/// <summary>
	/// The label's enum value is the array index. For example, CN_Penguin is 3, so it reads element
	/// 3 of the chosen language's array.
	/// </summary>
	public static string GetText(eAllText Label){
		switch(s_Lang){
		case eText.JP: return s_AllTextJP[(int)Label];
		case eText.EN: return s_AllTextEN[(int)Label];
		// The two eText values are handled above, so this branch only runs if s_Lang holds some
		// other cast value, and then it falls back to Japanese.
		default:	   return s_AllTextJP[(int)Label];
		}
	}

	//全部文字列で取得
	public static string GetAllText()
	{
		// Builds one string made of the ten digits followed by every entry of the current
		// language, so any character used anywhere in the text set appears in the result.
		string ret = "0123456789";
		if (s_Lang == eText.EN)
		{
			// Every entry is joined, behind the ten digits.
			for (int i = 0; i < (int)eAllText.Max; i++)
			{
				ret += s_AllTextEN[i];
			}
		}
		else
		{
			for (int i = 0; i < (int)eAllText.Max; i++)
			{
				ret += s_AllTextJP[i];
			}
		}
		// Each += builds a new string, so the cost grows with the total length of all entries.
		return ret;
	}
}

/// <summary>
/// Only these two languages exist, and each has its own array in the base class.
/// </summary>
public enum eText
{
    JP,
    EN,
}

/// <summary>
/// Each member's position is its index into both language arrays. Max is the entry count that
/// GetAllText loops to, so a new label must go before Max and at the same position in both arrays.
/// </summary>
public enum eAllText
{
    CN_TestOyaji,
    CN_TestBlackOyaji,
    CN_SumoWrestler,
    CN_Penguin,
    CN_Sukunahikona,
    CN_Oni,
    CN_OldMan1,
    CN_OldMan2,
    CN_Hominid,
    CN_Kaiser,
    CN_Newhalf,
    CN_American,
    CN_Gorilla,
    CN_Star,
    CN_RichKid,
    CN_Ghost,
    CN_Rongbeard,
    CN_Sebastian,
    CN_Roman,
    CN_Caesar,
    CN_Gladiator,
    CN_Dragon,
    CN_Afro,
    CN_Creature,
    CN_Kid,
    CN_Capybara,
    CN_Workaholic,
    CN_Alien,
    CN_Robot,
    CN_HalfJason,
    SC_makura_00,
    SC_makura_01,
    SC_makura_02,
    SC_makura_03,
    SC_makura_04,
    SC_hint_00,
    SC_hint_01,
    SC_hint_02,
    SC_hint_03,
    SC_hint_04,
    SC_hint_05,
    SC_hint_06,
    SC_hint_07,
    SC_hint_08,
    SC_hint_09,
    SC_hint_10,
    SC_hint_11,
    SC_hint_12,
    SC_hint_13,
    SC_hint_14,
    SC_hint_15,
    SC_hint_16,
    SC_hint_17,
    SC_hint_18,
    SC_hint_19,
    SC_hint_20,
    SC_hint_21,
    SC_hint_22,
    SC_hint_23,
    SC_hint_24,
    SC_hint_pinpoint_00,
    SC_hint_pinpoint_01,
    SC_hint_pinpoint_02,
    SC_hint_pinpoint_03,
    SC_hint_pinpoint_04,
    SC_chara_syoten_00,
    SC_chara_syoten_01,
    SC_chara_syoten_02,
    SC_chara_syoten_03,
    SC_chara_syoten_04,
    SC_chara_syoten_05,
    SC_chara_syutsugen_00,
    SC_chara_syutsugen_01,
    SC_chara_syutsugen_02,
    SC_chara_syutsugen_03,
    SC_chara_syutsugen_04,
    SC_chara_syutsugen_05,
    SC_chara_syutsugen_06,
    SC_zatsudan_LV0_00,
    SC_zatsudan_LV0_01,
    SC_zatsudan_LV0_02,
    SC_zatsudan_LV1_00,
    SC_zatsudan_LV1_01,
    SC_zatsudan_LV1_02,
    SC_zatsudan_LV2_00,
    SC_zatsudan_LV2_01,
    SC_zatsudan_LV2_02,
    SC_zatsudan_LV3_00,
    SC_zatsudan_LV3_01,
    SC_zatsudan_LV3_02,
    SC_zatsudan_LV4_00,
    SC_zatsudan_LV4_01,
    SC_zatsudan_LV4_02,
    EN_Faucet_LV0,
    EN_Faucet_LV1,
    EN_Faucet_LV2,
    EN_Faucet_LV3,
    EN_Faucet_LV4,
    EN_Bath_LV0,
    EN_Bath_LV1,
    EN_Bath_LV2,
    EN_Bath_LV3,
    EN_Bath_LV4,
    EN_Kraan_LV0,
    EN_Kraan_LV1,
    EN_Kraan_LV2,
    EN_Kraan_LV3,
    EN_Kraan_LV4,
    EN_Gimmick_LV0,
    EN_Gimmick_LV1,
    EN_Gimmick_LV2,
    EN_Gimmick_LV3,
    EN_Gimmick_LV4,
    ET_LV0,
    ET_LV1,
    ET_LV2,
    ET_LV3,
    ET_LV4,
    EM_EquipBath,
    EM_EquipFaucet,
    EM_EquipKraan,
    EM_EquipGimmick,
    EM_BuyBath,
    EM_BuyFaucet,
    EM_BuyKraan,
    EM_BuyGimmick,
    PB_TestOyaji,
    PB_TestBlackOyaji,
    PB_SumoWrestler,
    PB_Penguin,
    PB_Sukunahikona,
    PB_Oni,
    PB_OldMan1,
    PB_OldMan2,
    PB_Hominid,
    PB_Kaiser,
    PB_Newhalf,
    PB_American,
    PB_Gorilla,
    PB_Star,
    PB_RichKid,
    PB_Ghost,
    PB_Rongbeard,
    PB_Sebastian,
    PB_Roman,
    PB_Caesar,
    PB_Gladiator,
    PB_Dragon,
    PB_Afro,
    PB_Creature,
    PB_Kid,
    PB_Capybara,
    PB_Workaholic,
    PB_Alien,
    PB_Robot,
    PB_HalfJason,
    GO_WindowMes,
    GO_HaventMes,
    GO_AppIconMes,
    GO_Use,
    GO_UseCheckMes,
    GO_Buy,
    GO_Shop,
    CS_Cancel,
    SS_BadRequest,
    IABN_Leaflet10,
    IABN_Leaflet60,
    IABN_Leaflet120,
    IABN_Leaflet480,
    IABN_Leaflet1000,
    IABN_Leaflet_FREE,
    IABS_Leaflet10,
    IABS_Leaflet60,
    IABS_Leaflet120,
    IABS_Leaflet480,
    IABS_Leaflet1000,
    IABS_Leaflet_FREE,
    URL_dalvaDor,
    URL_galdeVo,
    REVIEW_Android,
    REVIEW_iOS,
    URL_AppStore,
    URL_GooglePlay,
    ST_AirDrop1,
    ST_AirDrop2,
    ST_AirDrop3,
    ST_AirDrop4,
    URL_AirDrop,
    Max,
}
