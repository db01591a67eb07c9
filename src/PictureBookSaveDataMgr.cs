/*
 * Keeps the 30 picture-book records in one static array indexed by eCharaLabel. InitData must run
 * first: it builds a fresh record per label, then overlays any loaded save data. Other methods
 * change counters and flags in place; GetSaveData hands out that same array, so saving stores the
 * current state.
 */
using UnityEngine;

public class PictureBookSaveDataMgr {

    private const int c_CharaNum = 30;

    static PictureBookData[] s_Data;

    public static int completeRate
    {
        get
        {
            int count = 0;
            for (int i = 0; i < c_CharaNum; i++)
            {
                if (s_Data[i].isOpen)
                {
                    count++;
                }
            }
            // Percentage of unlocked entries, rounded: 7 of 30 gives 23.33, shown as 23.
            return Mathf.RoundToInt(count/(float)c_CharaNum*100);
        }
    }

	public static void InitData () 
    {
        s_Data = new PictureBookData[c_CharaNum];
        for( eCharaLabel i = 0; (int)i < c_CharaNum; i++ )
        {
            s_Data[(int)i] = new PictureBookData( i );
        }
        
        if( SaveMgr.saveData != null && SaveMgr.saveData.PictureBookSaveData != null )
        {
            SetSaveData( SaveMgr.saveData.PictureBookSaveData );
        }
	}

    public static void SetSaveData(PictureBookData[] Data)
    {
        if( Data == null )
        {
            return;
        }

        for (int i = 0; i < Data.Length; i++)
        {
            // Each loaded record replaces the slot named by its own Label, so array order does not
            // matter and a later duplicate overwrites an earlier one; out-of-range labels are
            // logged and skipped.
            if( c_CharaNum <= (int)Data[i].Label || (int)Data[i].Label < 0 )
            {
                Debug.Log("SetSave Error:" + Data[i].Label.ToString() );
            }
            else
            {
                s_Data[(int)Data[i].Label] = Data[i];
            }
        }
    }

    public static PictureBookData[] GetSaveData()
    {
        return s_Data;
    }

    public static PictureBookData GetData(eCharaLabel label)
    {
        return s_Data[(int)label];
    }

    public static void AddTotalCharacter(eCharaLabel Label,bool isHappy)
    {
        if( c_CharaNum <= (int)Label || (int)Label < 0 )
        {
            Debug.Log("AddTotalCharacter Error:" + Label.ToString() );
            
        }
        else
        {
            // Every call counts a visit; a happy one also counts toward m_TotalHappy and unlocks
            // the entry on its first success, marking it new.
            if (isHappy)
            {
                s_Data[(int)Label].m_TotalHappy++;

                if (!s_Data[(int)Label].isOpen)
                {
                    s_Data[(int)Label].isOpen = true;
                    s_Data[(int)Label].isNew = true;
                }

            }
            s_Data[(int)Label].m_TotalNum++;
        }
    }

    public static void AddLastPotNum(eCharaLabel Label)
    {
        if( c_CharaNum <= (int)Label || (int)Label < 0 )
        {
            Debug.Log("AddLastPotNum Error:" + Label.ToString() );
            
        }
        else
        {
            s_Data[(int)Label].m_LastPotNum++;
        }
    }

    /// <summary>
    /// Called from a door tap to clear the new flag.
    /// </summary>
    public static void SetOldCharacter(eCharaLabel Label)
    {
        if( c_CharaNum <= (int)Label || (int)Label < 0 )
        {
            Debug.Log("SetOldCharacter Error:" + Label.ToString() );
            
        }
        else
        {
            s_Data[(int)Label].isNew = false;
        }
    }

    public static int GetNewCount()
    {
        int cnt = 0;

        for ( int i = 0; i < s_Data.Length; i++ )
        { 
            if( s_Data[i].isNew )
            {
                // Records start with isNew true while locked, so only unlocked ones are counted.
                if( s_Data[i].isOpen )
                {
                    cnt++;
                }
            }
        }

        return cnt;
    }


    public static bool isComplete
    {
        get
        {
            // False before InitData; otherwise true only when every record is open.
            if( s_Data == null )
                return false;
                
            for( int i = 0; i < s_Data.Length; i++ )
            {
                if( ! s_Data[i].isOpen )
                    return false;
            }
            return true;
        }
    }
}
