/*
 * Picks which special one-line news entry to show, using the loaded table s_Data and a usage
 * counter per ID kept in step with it. InitDistCounter builds one zeroed counter per row and must
 * run after the table loads and before the other methods, since each of them reads
 * s_GenDistCounter. SetDistConster then copies saved counts over it by ID. GetSplOneLineNewsID
 * filters rows by level, fever mode, the row's generation check and a random roll, returns the
 * lowest eligible ID or −1, and updates the counters as it scans.
 */
using System;
using UnityEngine;

/// <summary>
/// 1行情報データテーブルローダー
/// </summary>
public class SplOneLineNewsDataTblBase : DataTblBase<SplOneLineNewsData>
{
    //================================================================
    /// <summary>
    /// 一行新聞の使用回数カウンタ
    /// </summary>
    private static DistConster[] s_GenDistCounter;

    //================================================================

    //----------------------------------------------------------------
	/// <summary>
	/// 一行新聞の振り分け用クラスを初期化する
	/// </summary>
	public static void InitDistCounter()
    {
        // One counter per table row, sharing the row's ID and starting at 0.
        s_GenDistCounter = new DistConster[s_Data.Length];

        for (int l_count_cnv = 0; l_count_cnv < s_Data.Length; l_count_cnv++)
        {
            s_GenDistCounter[l_count_cnv] = new DistConster(s_Data[l_count_cnv].ID, 0);
        }
    }

    //----------------------------------------------------------------
    /// <summary>
    /// 一行新聞の振り分け用クラスを取得する
    /// </summary>
    /// <returns></returns>
    public static DistConster[] GetDistCounter()
    {
        // Returns the same array the other methods update.
        return s_GenDistCounter;
    }

    //----------------------------------------------------------------
	/// <summary>
	/// 一行新聞の振り分け用クラスを設定する
	/// </summary>
	public static void SetDistConster(DistConster[] Counter)
    {
	    // Counts are matched by ID: input entries with unknown IDs are ignored, rows missing from
	    // the input keep their current count, and every counter with a matching ID is set.
	    foreach (DistConster l_count_conster in Counter)
	    {
	        for (int i = 0; i < s_GenDistCounter.Length; i++)
	        {
	            if (l_count_conster.ID == s_GenDistCounter[i].ID)
	            {
	                s_GenDistCounter[i].Count = l_count_conster.Count;
	            }
	        }
	    }
    }

	//----------------------------------------------------------------
	/// <summary>
	/// 指定したＩＤの一行新聞の使用回数を取得
	/// </summary>
	/// <param name="ID">取得したい一行新聞のＩＤ</param>
	/// <returns>使用回数</returns>
	public static int GetDistCount(int ID)
    {
        // 指定の新聞IDのカウントを取得
        for (int l_count_cnv = 0; l_count_cnv < s_GenDistCounter.Length; l_count_cnv++)
        {
            // Returns the first matching counter; −1 for an unknown ID, which GetSplOneLineNewsID
            // treats the same as an unused count.
            if (s_GenDistCounter[l_count_cnv].ID == ID )
            {
                return s_GenDistCounter[l_count_cnv].Count;
            }
        }

        // 基本的に呼ばれない。元データと一致しなかったりしたら呼ばれる
        return -1;
 	}

	//----------------------------------------------------------------
    /// <summary>
    /// 指定したＩＤの一行新聞の使用回数を加算
    /// </summary>
    /// <param name="ID">加算したい一行新聞のＩＤ</param>
    /// <param name="Add">加算する使用回数</param>
    public static void AddDistCount(int ID, int Add)
    {
        // Only the first matching counter changes; an unknown ID leaves everything unchanged.
        for (int l_count_cnv = 0; l_count_cnv < s_GenDistCounter.Length; l_count_cnv++)
        {
            // 指定の新聞IDのカウントを加算
            if (s_GenDistCounter[l_count_cnv].ID == ID)
            {
                s_GenDistCounter[l_count_cnv].Count += Add;
                return;
            }
        }
    }

	//----------------------------------------------------------------
    /// <summary>
    /// 必ず行われるSplOneLineNewsIDの特定
    /// </summary>
    /// <returns></returns>
    public static int GetSplOneLineNewsID()
    {
        // Stays −1 when no row qualifies.
        int l_ID = -1;

        //----------------
        // データを検索
        //----------------

		for (int l_cnv_data = 0; l_cnv_data < s_Data.Length; l_cnv_data++)
		{
			bool l_can_gen = true;

		    // The count is read before this row's own counter is updated below.
		    int l_dis_count = GetDistCount(s_Data[l_cnv_data].ID);

			// レベルが一緒か指定なしなら
			if (s_Data[l_cnv_data].SetLevel == EquipmentMgr.themeLV || s_Data[l_cnv_data].SetLevel == -1 )
			{
			    // 生成されたことがなく
				if (l_dis_count <= 0)
				{
					//----------------
					// 生成しないチェック
					//----------------

					// 普通の時に生成してはいけない
					if (s_Data[l_cnv_data].RustFlag == 0 && GameMgr.feverMode == eGameFeverMode.Rust)
					{
						// RustFlag 0 rows are blocked while fever mode is Rust, and −1 rows are
						// blocked in every other mode; other values pass both tests.
						l_can_gen = false;
					}

					// ラスト表示の時に生成してはいけない
					if (s_Data[l_cnv_data].RustFlag == -1 && GameMgr.feverMode != eGameFeverMode.Rust)
					{
						l_can_gen = false;
					}

					// 生成条件を満たしてない
					if (!s_Data[l_cnv_data].GenCheckData.CanGeneration())
					{
						l_can_gen = false;
					}

					// 生成確率の条件を満たしていないなら生成禁止
					if (s_Data[l_cnv_data].GenRate <= 0.0f || s_Data[l_cnv_data].GenRate < UnityEngine.Random.value)
					{
						// Example: with GenRate 0.3 the row passes only when Random.value ≤ 0.3; a
						// rate ≤ 0 never passes and a rate of 1 or more always does.
						l_can_gen = false;
					}

					//----------------
					// 結果
					//----------------
					// 生成できるなら
					if (l_can_gen)
					{
						// The lowest ID among eligible rows wins, whatever the table order.
						if (l_ID == -1 || s_Data[l_cnv_data].ID < l_ID)
						{
							l_ID = s_Data[l_cnv_data].ID;
						}
					}
				}
				else
				{
					// A recently used row sits out a call: an eligible row with count 0 gets +1 at
					// the end of the scan, the next call sees 1, marks it ineligible and drops it
					// to 0, and the call after that may pick it again. Every eligible row is
					// counted, not only the returned one.
					l_can_gen = false;
				}
			}
			else
			{
				// A row of another level is ineligible but still has a positive count decremented
				// below.
				l_can_gen = false;
			}

			// 使用回数が残っているなら
			if (0 < l_dis_count)
			{
				// 使用したので１つへらす
				AddDistCount(s_Data[l_cnv_data].ID, -1);
			}

			// 使用できるなら
			if (l_can_gen)
			{
				// 使用回数を増やす
				AddDistCount(s_Data[l_cnv_data].ID, 1);
			}
		}

        return l_ID;
    }
}
