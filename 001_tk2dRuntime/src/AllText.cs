using UnityEngine;

public class AllText : AllTextData {
	
	private static eText s_Lang = eText.JP;
	public static void CheckLanguage(){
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
	
	public static string GetText(eAllText Label){
		switch(s_Lang){
		case eText.JP: return s_AllTextJP[(int)Label];
		case eText.EN: return s_AllTextEN[(int)Label];
		// Any language other than the two handled falls back to Japanese text.
		default:	   return s_AllTextJP[(int)Label];
		}
	}

	//全部文字列で取得
	public static string GetAllText()
	{
		string ret = "0123456789";
		if (s_Lang == eText.EN)
		{
			// Only the first 188 entries are joined, behind the ten digits.
			for (int i = 0; i < 188; i++)
			{
				ret += s_AllTextEN[i];
			}
		}
		else
		{
			for (int i = 0; i < 188; i++)
			{
				ret += s_AllTextJP[i];
			}
		}
		return ret;
	}
}
