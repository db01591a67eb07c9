/*
 * Builds the detail panel for one entry. Create fills the name sprite, language-specific labels,
 * digit panes for score, total count and happy rate, the Tirashi counter text, info text and a
 * large character picture. PictureBook creates it, polls isPush each frame and destroys it on a
 * hit, while Update ticks both buttons.
 */
using UnityEngine;

public class PictureBookInfoWindow : MonoBehaviour {

    enum eMode
    {
        Main,
        AirDrop,

    }

    PictureBookData m_Data;
    CommonUIButton m_Btn;
    CommonUIButton m_BtnAirDrop;


    int m_CharaNo;
    GameObject m_CharaPict;

    eMode m_Mode;
    
    /// <summary>
    /// Digit pane names listed highest-numbered first; their lengths (5, 5, 4) are the digit counts
    /// passed to CommonSetNum.
    /// </summary>
    static string[] s_ScorePaneName = new string[]
    {
        "Nyuyoku_No5",
        "Nyuyoku_No4",
        "Nyuyoku_No3",
        "Nyuyoku_No2",
        "Nyuyoku_No1",
    };

    static string[] s_TotalPaneName = new string[]
    {
        "Raihou_No5",
        "Raihou_No4",
        "Raihou_No3",
        "Raihou_No2",
        "Raihou_No1",
    };

    static string[] s_HappyPaneName = new string[]
    {
        "Shoten_No4",
        "Shoten_No3",
        "Shoten_No2",
        "Shoten_No1",
    };

    static eAllText[] s_AirDropText = new eAllText[]
    {
        eAllText.ST_AirDrop1,
        eAllText.ST_AirDrop2,
        eAllText.ST_AirDrop3,
        eAllText.ST_AirDrop4,
    };

    /// <summary>
    /// HitCheck runs only in Main mode with a built button; otherwise this is false.
    /// </summary>
    public bool isPush
    {
        get
        {
            if( m_Mode == eMode.Main && m_Btn != null )
            {
                return m_Btn.HitCheck( false, true );
            }
            return false;
        }
    }

    public void Create(PictureBookData Data)
    {
        m_Mode = eMode.Main;
        m_Data = Data;
        m_CharaNo = (int)Data.Label;

        m_Btn = new CommonUIButton();
        m_Btn.CreateSimple( CameraMgr.GetInstance().GUICamera, Util.FindChild( gameObject, "Btn_Back" ) );
        
        CharaData charaData = DataTblBase<CharaData>.GetData( (int)m_Data.Label );
 
        //これはスプライト名から取得しないと無理、はげる
        int No = charaData.PictBookID + 1;
        string name = "Zukan_CharaName_00" + No.ToString();
        // Same three-digit name scheme as the door: No 9 gives Zukan_CharaName_009, No 10 gives
        // Zukan_CharaName_010.
        if ( 10 <= No )
        {
            name = "Zukan_CharaName_0" + No.ToString();
        }

        tk2dSprite spr;
        GameObject tirashiObj;

        // The AirDrop button's animation is stopped before the language branch. The button is
        // built on it below, after which its parent Btn_AirDrop is deactivated.
        GameObject obj = Util.FindChild(gameObject, "Btn_AirDrop");
        GameObject airObj = Util.FindChild(obj, "Btn");
        airObj.animation.Stop();
        if(AllText.isJP)
        {  
            spr = Util.FindChild( gameObject, "CharaName" ).GetComponent<tk2dSprite>();
            spr.spriteId = Util.SearchSpriteID( spr, name );

            tirashiObj = Util.FindChild( gameObject, "JP_Tirashi" );
                 Util.FindChild( gameObject, "En_Tirashi" ).SetActive( false );
                
        }
        else
        {
            // The non-Japanese layout swaps each label for its En_ sprite, hides Raihou_Hito and
            // uses En_Tirashi instead of JP_Tirashi.
            GameCommonObject.SetEnSprite(Util.FindChild( gameObject, "CharaName" ),GameCommonObject.eEnUIType.PictureBook, "En_" + name);
            GameCommonObject.SetEnSprite(Util.FindChild( gameObject, "Nyuyoku" ),GameCommonObject.eEnUIType.PictureBook, "En_ZukanInfo_Nyuyoku");
            GameCommonObject.SetEnSprite(Util.FindChild( gameObject, "Nyuyoku_En" ),GameCommonObject.eEnUIType.PictureBook, "En_ZukanInfo_En");
            GameCommonObject.SetEnSprite(Util.FindChild( gameObject, "Shoten" ),GameCommonObject.eEnUIType.PictureBook, "En_ZukanInfo_Shoten");
            GameCommonObject.SetEnSprite(Util.FindChild( gameObject, "Raihou" ),GameCommonObject.eEnUIType.PictureBook, "En_ZukanInfo_Raihou");
            GameCommonObject.SetEnSprite(airObj,GameCommonObject.eEnUIType.PictureBook, "En_Btn_AirDrop" );
            Util.FindChild(gameObject, "Raihou_Hito").SetActive(false);


            Util.FindChild(gameObject, "JP_Tirashi").SetActive(false);
            tirashiObj = Util.FindChild(gameObject, "En_Tirashi");
        }

        m_BtnAirDrop = new CommonUIButton();
        m_BtnAirDrop.CreateFlashAnim( CameraMgr.GetInstance().GUICamera, airObj, airObj );
        // Btn_AirDrop is switched off while the chosen Tirashi panel is switched on; Update still
        // ticks m_BtnAirDrop.
        obj.SetActive(false);
        tirashiObj.SetActive(true);

        //スコアを設定
        GameObject[] score = new GameObject[s_ScorePaneName.Length];

        for( int i = 0; i < s_ScorePaneName.Length; i++ )
        {
            score[i] = Util.FindChild( gameObject, s_ScorePaneName[i] );
        }

        GameObject[] Total = new GameObject[s_TotalPaneName.Length];

        for (int i = 0; i < s_TotalPaneName.Length; i++)
        {
            Total[i] = Util.FindChild(gameObject, s_TotalPaneName[i]);
        }

        GameObject[] Happy = new GameObject[s_HappyPaneName.Length];

        for (int i = 0; i < s_HappyPaneName.Length; i++)
        {
            Happy[i] = Util.FindChild(gameObject, s_HappyPaneName[i]);
        }


        TextMesh text = Util.FindChild(tirashiObj, "Tirashi_Text").GetComponent<TextMesh>();
        // Remaining count to the next multiple of Norm: Norm 10 with 23 happy gives 10 - 3 = 7,
        // and exactly 20 gives 10, never 0.
        text.text = (charaData.Norm - m_Data.m_TotalHappy % charaData.Norm).ToString();

       
        Util.CommonSetNum(score, "Game_No", s_ScorePaneName.Length, charaData.Score);
        Util.CommonSetNum(Total, "Game_No", s_TotalPaneName.Length, m_Data.m_TotalNum);

        // Happy share in thousandths, rounded: 23 happy of 40 gives 575, shown in the four happy
        // digits.
        int happyRate = Mathf.RoundToInt( (float)m_Data.m_TotalHappy / (float)m_Data.m_TotalNum * 1000f );
        Util.CommonSetNum(Happy, "Game_No", s_HappyPaneName.Length, happyRate);

        TextMesh infoText = Util.FindChild( gameObject, "Text_Info" ).GetComponent<TextMesh>();
        infoText.text = AllText.GetText( charaData.PictBookInfoTextLabel );


        //キャラプレハブ投入
        m_CharaPict = Instantiate( CharaMgr.GetInstance().GetCharaPrefab( m_CharaNo ) ) as GameObject;
        m_CharaPict.transform.parent = Util.FindChild( gameObject, "Chara" ).transform;
        m_CharaPict.transform.localPosition = new Vector3( 0f, 0f, -0.01f );
        m_CharaPict.transform.eulerAngles = Vector3.zero;
        // Mirrored by the negative x scale, sized by PictBookInfoScale rather than the door's
        // scale.
        m_CharaPict.transform.localScale = new Vector3( -charaData.PictBookInfoScale, charaData.PictBookInfoScale, charaData.PictBookInfoScale );
        m_CharaPict.layer = LayerMask.NameToLayer( "2D" );

        spr = m_CharaPict.GetComponent<tk2dSprite>();
        // Newhalf uses its Jump picture; every other label uses Dash.
        if( m_Data.Label != eCharaLabel.Newhalf )
        {
            spr.spriteId = Util.SearchSpriteID( spr, Chara.GetCharaSperiteName( m_Data.Label, Chara.ePict.Dash ) );
        }
        else
        {
            spr.spriteId = Util.SearchSpriteID( spr, Chara.GetCharaSperiteName( m_Data.Label, Chara.ePict.Jump ) );
        }
    }

    void Update()
    {
        if ( m_Btn != null )
        {
            m_Btn.Exec( Time.deltaTime );
        }
        if ( m_BtnAirDrop != null )
        {
            m_BtnAirDrop.Exec( Time.deltaTime );
        }
    }
}
