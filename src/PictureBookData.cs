/*
 * One entry's save record: new entries start locked but flagged new, with zero counters that
 * PictureBookSaveDataMgr increments.
 */
using UnityEngine;

public class PictureBookData
{
    public eCharaLabel Label;

    public bool isOpen;
    public bool isNew;
    public int m_TotalHappy;
    public int m_TotalNum;
    public int m_LastPotNum;

    public PictureBookData()
    {
    }

    public PictureBookData(eCharaLabel l)
    {
        Label = l;
        isOpen = false;
        isNew = true;
        m_TotalHappy = 0;
        m_TotalNum = 0;
        m_LastPotNum = 0;
    }
}
