/*
 * Decides whether one special news row may be generated by looking up a static check function by
 * the row's Type and passing it the row, so the function can read ValueArr. Init fills the
 * function table and must run before any CanGeneration call. Each check compares game state read
 * from a manager with the first one or two ValueArr entries.
 */
using UnityEngine;
using System;

/// <summary>
/// スペシャル一行情報の生成チェック
/// </summary>
public class SplOneLineNewsGenCheck
{
    /// <summary>生成チェック関数テーブル</summary>
    public delegate bool GenCheckFunc(SplOneLineNewsGenCheck Data);
    /// <summary>
    /// Indexed by (int)eSplOneLineNewsCheck and filled by Init.
    /// </summary>
    private static GenCheckFunc[] s_Func;

    //================================================================
    /// <summary>生成チェックのTYPE</summary>
    public eSplOneLineNewsCheck Type;
    /// <summary>生成チェック用に利用する値の配列</summary>
    public float[] ValueArr;

    //================================================================
    public SplOneLineNewsGenCheck(eSplOneLineNewsCheck type,float[] valueArr)
    {
        Type = type;
        ValueArr = valueArr;
    }

	//================================================================
    /// <summary>
    /// 生成できるかをチェックする
    /// </summary>
    /// <returns>生成可能か</returns>
    public bool CanGeneration()
    {
        // Type selects the function and the object passes itself in so the function can read
        // ValueArr.
        return s_Func[(int)Type](this);
    }

	//================================================================
    /// <summary>
    /// 初期化
    /// </summary>
    public static void Init()
    {
        // The array length comes from the Max sentinel, so each new check type must be added
        // before Max and registered below.
        s_Func = new GenCheckFunc[(int)eSplOneLineNewsCheck.Max];

        //生成チェック
        s_Func[(int)eSplOneLineNewsCheck.None] = GenCheck_None;
        s_Func[(int)eSplOneLineNewsCheck.PlayRhythm] = GenCheck_PlayRhythm;
        // PlayRhythm and Score pass when the value lies in ValueArr[0]..ValueArr[1], both ends
        // inclusive; e.g. {1000, 5000} accepts a score of 5000 but not 5001.
        s_Func[(int)eSplOneLineNewsCheck.Score] = GenCheck_Score;
        s_Func[(int)eSplOneLineNewsCheck.OnStage] = GenCheck_OnStage;
        s_Func[(int)eSplOneLineNewsCheck.AppearanceHint] = GenCheck_AppearanceHint;
        s_Func[(int)eSplOneLineNewsCheck.EventOnly] = GenCheck_EventOnly;
    }

	//----------------------------------------------------------------
    /// <summary>
    /// 生成関数・常にTrue=何もなし
    /// </summary>
    /// <param name="Data">データ</param>
    /// <returns>生成・何でも可能</returns>
    private static bool GenCheck_None(SplOneLineNewsGenCheck Data)
    {
        return true;
    }

	//----------------------------------------------------------------
    /// <summary>
    /// 生成関数・ノリノリ具合
    /// </summary>
    /// <param name="Data">データ</param>
    /// <returns>生成</returns>
    private static bool GenCheck_PlayRhythm(SplOneLineNewsGenCheck Data)
    {
        // プレイのノリノリ具合
        float l_point = EBSingleton<CharaMgr>.GetInstance().playRhythm;

        // 開始と終了の範囲内
        return Data.ValueArr[0] <= l_point && l_point <= Data.ValueArr[1];
    }

	//----------------------------------------------------------------
    /// <summary>
    /// 生成関数・現在のスコア具合
    /// </summary>
    /// <param name="Data">データ</param>
    /// <returns>生成</returns>
    private static bool GenCheck_Score(SplOneLineNewsGenCheck Data)
    {
        // 現在のスコア
        float l_score = GameMgr.score;

        // 開始と終了の範囲内
        return Data.ValueArr[0] <= l_score && l_score <= Data.ValueArr[1];
    }

	//----------------------------------------------------------------
    /// <summary>
    /// 生成関数・指定キャラが舞台に上がっているなら生成
    /// </summary>
    private static bool GenCheck_OnStage(SplOneLineNewsGenCheck Data)
    {
        // ValueArr[0] is rounded to the nearest integer and cast to a character label, so 2.6
        // becomes 3.
        eCharaLabel l_stage_chara = (eCharaLabel)Mathf.RoundToInt(Data.ValueArr[0]);
		// Passes while at least one of that character is counted by CharaMgr.
		return (0 < EBSingleton<CharaMgr>.GetInstance().GetCharaNum(l_stage_chara));
    }

	//----------------------------------------------------------------
    /// <summary>
    /// 生成関数・ヒント発動で発生させる
    /// </summary>
    private static bool GenCheck_AppearanceHint(SplOneLineNewsGenCheck Data)
    {
        eCharaLabel l_stage_chara = (eCharaLabel)Mathf.RoundToInt(Data.ValueArr[0]);
        // Passes only while the picture book total for that character is 0 or less.
        return PictureBookSaveDataMgr.GetData(l_stage_chara).m_TotalNum <= 0;
    }

	//----------------------------------------------------------------
    /// <summary>
    /// 生成関数・【0はイベント発動中のみ1は砂漠フィーバーのみ2は雪原フィーバーのみ】発動中のみ表記
    /// </summary>
    private static bool GenCheck_EventOnly(SplOneLineNewsGenCheck Data)
    {
        // Codes: 0 passes during either the Desert or the SnowMountain event, 1 only during
        // Desert, 2 only during SnowMountain.
        int l_type = Mathf.RoundToInt(Data.ValueArr[0]);

        switch(l_type)
            {
            case 0://フィーバーモード中
                return (GameMgr.eventType == eGameEventType.Desert ||
                    GameMgr.eventType == eGameEventType.SnowMountain);
            case 1://砂漠
                return (GameMgr.eventType == eGameEventType.Desert);
            case 2://雪原
                return (GameMgr.eventType == eGameEventType.SnowMountain);

            // Any other code falls through to false.
            default:
                break;
        }

        return false;
    }
}
