/*
 * Keeps audio volumes and handle mode in static fields, and stores them in PlayerPrefs under three
 * keys.
 */
using UnityEngine;

public class SettingData
{
	public static float BGMVolume = 0.75f;
	public static float SEVolume = 1.00f;
	public static int HandleMode = 0;

	public static void Load()
	{
		// Only the BGMVolume key is checked. If it is absent, all three fields keep their current
		// values.
		if( PlayerPrefs.HasKey( "BGMVolume" ) )
		{
			// 全部あるはず
			BGMVolume = PlayerPrefs.GetFloat( "BGMVolume" );
			SEVolume = PlayerPrefs.GetFloat( "SEVolume" );
			HandleMode = PlayerPrefs.GetInt( "HandleMode" );
		}
	}

	/// <summary>
	/// These are written to PlayerPrefs every time, but PlayerPrefs.Save is called only when
	/// isWritePrefs is true.
	/// </summary>
	public static void Save( bool isWritePrefs = false )
	{
		PlayerPrefs.SetFloat( "BGMVolume", BGMVolume );
		PlayerPrefs.SetFloat( "SEVolume", SEVolume );
		PlayerPrefs.SetInt( "HandleMode", HandleMode );
		if( isWritePrefs ){
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// These values repeat the field initializers. The keys are deleted without calling
	/// PlayerPrefs.Save.
	/// </summary>
	public static void DeleteSave()
	{
		BGMVolume = 0.75f;
		SEVolume = 1.00f;
		HandleMode = 0;
		PlayerPrefs.DeleteKey( "BGMVolume" );
		PlayerPrefs.DeleteKey( "SEVolume" );
		PlayerPrefs.DeleteKey( "HandleMode" );
	}
}
