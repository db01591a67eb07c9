/*
 * Runs one door on a page: Create shows either a locked door with its number or, once unlocked,
 * the character's name, picture, a New marker and a tap button. PictureBook polls isPush while
 * selecting, and Update ticks the button each frame.
 */
using UnityEngine;

public class PictureBookDoor : MonoBehaviour
{
    int m_CharaNo;
    PictureBookData m_Data;
    CommonUIButton m_Btn;
    GameObject m_CharaPict;

    /// <summary>
    /// Reading this has side effects: on a hit it clears the entry's new flag in the save store and
    /// hides the New marker. A locked door has no button and returns false.
    /// </summary>
    public bool isPush
    {
        get
        {
            if ( m_Btn != null )
            {
                bool bBtn = m_Btn.HitCheck( false, true );

                if( bBtn )
                {
                    PictureBookSaveDataMgr.SetOldCharacter( m_Data.Label );
                    Util.FindChild( gameObject, "New" ).SetActive( false );
                }
            
                return bBtn;
            }
            
            return false;
        }
    }

    public PictureBookData data
    {
        get
        {
            return m_Data;
        }
    }


    public void Create(PictureBookData Data)
    {
        m_Data = Data;
        m_CharaNo = (int)Data.Label;
        // Door cover and number show only while the entry is locked.
        Util.FindChild( gameObject, "Door" ).SetActive( ! m_Data.isOpen );
        Util.FindChild( gameObject, "DoorNo" ).SetActive( ! m_Data.isOpen );

        m_Btn = null;

        CharaData charaData = DataTblBase<CharaData>.GetData( (int)m_Data.Label );
        if ( m_Data.isOpen )
        {
            //これはスプライト名から取得しないと無理、はげる
            int No = charaData.PictBookID + 1;
            // Name sprites use a three-digit number from PictBookID + 1: 5 gives
            // Zukan_CharaName_005, 12 gives Zukan_CharaName_012.
            string name = "Zukan_CharaName_00" + No.ToString();
            if ( 10 <= No )
            {
                name = "Zukan_CharaName_0" + No.ToString();
            }
            if( AllText.isJP )
            {
                tk2dSprite spr = Util.FindChild( gameObject, "CharaName" ).GetComponent<tk2dSprite>();
                spr.spriteId = Util.SearchSpriteID( spr, name );
            }
            else
            {
                GameCommonObject.SetEnSprite(Util.FindChild( gameObject, "CharaName" ),GameCommonObject.eEnUIType.PictureBook, "En_" + name);
            }

            GameObject newObj = Util.FindChild(gameObject, "New");
            newObj.SetActive(m_Data.isNew);
            Vector3 _pos = newObj.transform.position;
            _pos.z -= 0.01f;
            newObj.transform.position = _pos;

            m_Btn = new CommonUIButton();
            m_Btn.CreateSimple( CameraMgr.GetInstance().GUICamera, Util.FindChild( gameObject, "DoorIn" ) );
    
            //キャラプレハブ投入
            m_CharaPict = Instantiate( CharaMgr.GetInstance().GetCharaPrefab( m_CharaNo ) ) as GameObject;
            m_CharaPict.transform.parent = Util.FindChild( gameObject, "Chara" ).transform;
            m_CharaPict.transform.localPosition = new Vector3( 0f, 0f, -0.01f );
            m_CharaPict.transform.eulerAngles = Vector3.zero;
            // The negative x scale mirrors the character; the sprite is its Good picture.
            m_CharaPict.transform.localScale = new Vector3( -charaData.PictBookScale, charaData.PictBookScale, charaData.PictBookScale );
            m_CharaPict.layer = LayerMask.NameToLayer( "2D" );

            tk2dSprite charaSpr = m_CharaPict.GetComponent<tk2dSprite>();
            charaSpr.spriteId = Util.SearchSpriteID( charaSpr, Chara.GetCharaSperiteName( m_Data.Label, Chara.ePict.Good ) );
        }
        else
        {
            // Locked numbers pad only to two digits: PictBookID 4 gives Zukan_Locker_DoorNo05, 11
            // gives Zukan_Locker_DoorNo012.
            string doorNo = "Zukan_Locker_DoorNo0" + (charaData.PictBookID + 1).ToString();
            if ( AllText.isJP )
            {
                tk2dSprite spr = Util.FindChild( gameObject, "DoorNo" ).GetComponent<tk2dSprite>();
                spr.spriteId = Util.SearchSpriteID( spr, doorNo );
            }
            else
            {
                GameCommonObject.SetEnSprite(Util.FindChild( gameObject, "DoorNo" ),GameCommonObject.eEnUIType.PictureBook, "En_" + doorNo);
            }
        }

    }

    void Update()
    {
        // Only unlocked doors have a button to tick.
        if ( m_Btn != null )
        {
            m_Btn.Exec( Time.deltaTime );
        }
    }
}
