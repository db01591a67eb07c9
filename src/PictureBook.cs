/*
 * Runs the paged picture-book screen: Create builds the frame UI, a scroll root and up to three
 * page objects (previous, current, next), then enters Select. Update dispatches on m_Mode each
 * frame. Select handles drags, arrow buttons, door taps and exit. A drag passes through Flick, and
 * Flick or an arrow hands off to ScrollRight or ScrollLeft, which ease the scroll root by one page
 * and then rotate the three page slots. A door tap opens the info window, while exit destroys the
 * UI and parks the mode at Wait. m_Page stays within 0 to 4, so 5 pages of 6 doors cover 30
 * entries.
 */
using UnityEngine;
using System;

public class PictureBook : EBSingleton<PictureBook> {
    public enum eButton
    {
        Back,
        Next,
        Exit,

        Max,
    }

    public enum eMode
    {
        Wait,
        Select,
        Flick,
        ScrollRight,
        ScrollLeft,
        ShowInfoWindow,
        ShowReviewWindow,

    }

    private const int c_DoorNum = 6;    //1ページの扉の数

    /// <summary>
    /// Full scroll offset for one page change; ScrollExec moves the scroll root by this much, and a
    /// flick moves it by a fraction of it.
    /// </summary>
    private const float c_PageDist = 3.55f;   //ページの移動距離

    /// <summary>
    /// Number of CharaData rows searched by PictBookNoToCharaID; it equals 5 pages times c_DoorNum.
    /// </summary>
    private const int c_CharaNum = 30;

    public GameObject PictureBookUIPrefab;
    public GameObject ScroolUIPrefab;
    public GameObject PageUIPrefab;
    public GameObject WindowUIPrefab;

    GameObject m_UIMainObj;
    /// <summary>
    /// The root whose x is animated; its Left, Center and Right children are the slots the three
    /// page objects hang under.
    /// </summary>
    GameObject m_UIScrollObj;
    GameObject m_UIPageObj;
    /// <summary>
    /// Neighbour pages, null at the first or last page because CreatePage builds nothing outside 0
    /// to 4.
    /// </summary>
    GameObject m_UINextPageObj;
    GameObject m_UIBackPageObj;

    eMode m_Mode;
    /// <summary>
    /// Page in the Center slot, 0 to 4. Only ScrollExec changes it, after a completed scroll, and
    /// exit does not reset it.
    /// </summary>
    int m_Page;

    CommonUIButton[] m_Button;

    /// <summary>
    /// Door components of the center, next and back pages, rotated together with the page objects;
    /// only m_Door is polled for taps.
    /// </summary>
    PictureBookDoor[] m_Door;
    PictureBookDoor[] m_NextDoor;
    PictureBookDoor[] m_BackDoor;

    /// <summary>
    /// ScrollExec treats timer*3 as progress, so a scroll from zero takes 1/3 s; FlickExec presets
    /// it to start part-way.
    /// </summary>
    float m_ScrollTimer;
    int m_ModeStep;

    /// <summary>
    /// Entry of the tapped door, handed to the info window when it is built on the next frame.
    /// </summary>
    PictureBookData m_SelectData;
    PictureBookInfoWindow m_InfoWindow;

    /// <summary>
    /// Pointer position at press and on the previous frame, whether the button is held, and time
    /// since a flick was released without turning a page.
    /// </summary>
    Vector3 m_BasePos;
    Vector3 m_OldPos;
    bool m_isDown;
    float m_FlickRevertTimer;

    //--------------------------------------------
    //キャラスプライト名に対応したNoを最新の順に固定
    public static int PictBookNoToCharaID(int PictBookID)
    {
        // Scans the first c_CharaNum table rows by index and returns the Label of the row whose
        // PictBookID matches, so picture-book order comes from the table, not from the label
        // order; -1 when no row matches.
        for( int i = 0; i < c_CharaNum; i++ )
        {
            CharaData data = DataTblBase<CharaData>.GetDataFromIndex( i );
            if( data.PictBookID == PictBookID )
            {
                return (int)data.Label;
            }
        }
        return -1;
    }


    public PictureBook.eMode mode
    {
        get
        {
            return m_Mode;
        }
    }

    //-----------------------------------
    //お試し物 16:9の横時のみ微調整してる
    static float[] s_SRAdjY = new float[]
    {
        0.0f,
        0.054f,
        0.0974f,
        0.1843f,
    };

    /// <summary>
    /// Paired with s_SRAdjY by index: aspect ratios in descending order, each with a vertical
    /// offset.
    /// </summary>
    static float[] s_ScreenRatio = new float[]
    {
        16f/9f,
        16f/10f,
        15f/10f,
        4f/3f//3.2/2.4
    };

    /// <summary>
    /// Returns a y offset for the width/height ratio: the first entry at 16:9 or wider, the last
    /// below 4:3, otherwise a linear blend of the bracketing pair. Example: ratio 1.7 lies between
    /// 1.778 and 1.6, blend = (1.778-1.7)/(1.778-1.6) ≈ 0.44, giving 0*0.56 + 0.054*0.44 ≈ 0.024.
    /// </summary>
    float GetRatioAdj()
    {
        
        float rate = (float)Screen.width/Screen.height;
        if (s_ScreenRatio[0] <= rate)
        {
            return s_SRAdjY[0];
        }

        for (int i = 0; i < s_ScreenRatio.Length-1; i++)
        {
            if (s_ScreenRatio[i+1] <= rate && rate < s_ScreenRatio[i])
            {
                float blend = (s_ScreenRatio[i] - rate) / (s_ScreenRatio[i] - s_ScreenRatio[i + 1]);
                float adj = s_SRAdjY[i] * (1.0f - blend) + s_SRAdjY[i + 1] * blend;
                return adj;
            }
        }

        return s_SRAdjY[s_ScreenRatio.Length-1];
    }

    /// <summary>
    /// Raises the whole root by the ratio offset; Create and CreatePage lower the arrows and doors
    /// by the same amount.
    /// </summary>
    void Awake()
    {
        //16:9にするため
        float adj = GetRatioAdj();
        
        transform.position = new Vector3(0.0f, adj, -10.0f);
    }

	/// <summary>
	/// Builds the screen and enters Select. m_Mode starts at Wait, so Update does nothing until
	/// this runs and sets up m_Button, m_Door and the UI objects.
	/// </summary>
	public void Create () {
        m_UIMainObj = Instantiate(PictureBookUIPrefab) as GameObject;
        m_UIMainObj.transform.parent = transform;
        m_UIMainObj.transform.localPosition = Vector3.zero;

        //コンプリート場数
        GameObject[] _pane = new GameObject[3];
        // Three digit panes for the completion percentage, which is 0 to 100 and fits three
        // digits.
        _pane[0] = Util.FindChild(m_UIMainObj, "Compete_No3");
        _pane[1] = Util.FindChild(m_UIMainObj, "Compete_No2");
        _pane[2] = Util.FindChild(m_UIMainObj, "Compete_No1");
        Util.CommonSetNum(_pane, "Game_No", 3, PictureBookSaveDataMgr.completeRate);


        m_UIScrollObj = Instantiate(ScroolUIPrefab) as GameObject;
        m_UIScrollObj.transform.parent = transform;
        m_UIScrollObj.transform.localPosition = Vector3.zero;

        m_Button = new CommonUIButton[(int)eButton.Max];

        string _text;
        // Outside Japanese the exit button and Noren sprites are swapped for their En_ versions
        // before buttons are built on them.
        if (!AllText.isJP)
        {
            _text = "En_Zukan_Btn_back";
            GameCommonObject.SetEnSprite(Util.FindChild(m_UIMainObj, "Btn_back"), GameCommonObject.eEnUIType.PictureBook, _text);
            _text = "En_Zukan_Noren";
            GameCommonObject.SetEnSprite(Util.FindChild(m_UIMainObj, "Noren"), GameCommonObject.eEnUIType.PictureBook, _text);
        }

        GameObject _btn = Util.FindChild(m_UIMainObj, "Btn_back");
        _btn.animation.Stop();
        m_Button[(int)eButton.Exit] = new CommonUIButton();
        m_Button[(int)eButton.Exit].CreateFlashAnim(CameraMgr.GetInstance().GUICamera, _btn, _btn);

        _btn = Util.FindChild(m_UIMainObj, "Btn_ScrollLeft");
        Vector3 _pos = _btn.transform.position;
        _pos.y -= GetRatioAdj();
        _btn.transform.position = _pos;
        m_Button[(int)eButton.Back] = new CommonUIButton();
        m_Button[(int)eButton.Back].CreateSimple(CameraMgr.GetInstance().GUICamera, _btn);

        _btn = Util.FindChild(m_UIMainObj, "Btn_ScrollRight");
        _pos = _btn.transform.position;
        _pos.y -= GetRatioAdj();
        _btn.transform.position = _pos;
        m_Button[(int)eButton.Next] = new CommonUIButton();
        m_Button[(int)eButton.Next].CreateSimple(CameraMgr.GetInstance().GUICamera, _btn);

        // On page 0 the previous page is skipped by CreatePage's range check.
        CreatePage(-1);
        CreatePage(0);
        CreatePage(1);
        
        ButtonDispCheck();

        ChangeSelectMode();
	}

    /// <summary>
    /// Destroys the page and frame objects and sets Wait, so Update idles until Create is called
    /// again.
    /// </summary>
    void DestoryPictureBook()
    {
        Util.SafeDestroy(ref m_UIBackPageObj);
        Util.SafeDestroy(ref m_UINextPageObj);
        Util.SafeDestroy(ref m_UIPageObj);
        Util.SafeDestroy(ref m_UIScrollObj);
        Util.SafeDestroy(ref m_UIMainObj);
        Util.SafeDestroy(ref m_UIMainObj);
        m_Mode = eMode.Wait;
    }


    /// <summary>
    /// Builds the page at m_Page + Pos and files it by Pos: 1 goes to Right as next, -1 to Left as
    /// back, anything else to Center. Pages outside 0 to 4 are not built and leave the matching
    /// fields unchanged; ScrollExec nulls them beforehand.
    /// </summary>
    void CreatePage(int Pos)
    {
        int pageNum = m_Page + Pos;
        if (pageNum < 0 || 5 <= pageNum)
        {
            return;
        }

        GameObject obj = Instantiate(PageUIPrefab) as GameObject;
        PictureBookDoor[] door = new PictureBookDoor[c_DoorNum];
        
        //扉を作る
        for (int i = 0; i < c_DoorNum; i++)
        {
            // Doors are the prefab children 01 to 06; each is lowered by the ratio offset and
            // given a PictureBookDoor for its saved entry.
            GameObject doorObj = Util.FindChild(obj, "0" + (i+1).ToString());
            Vector3 pos = doorObj.transform.position;
            pos.y -= GetRatioAdj();
            doorObj.transform.position = pos;
            
            door[i] = doorObj.AddComponent<PictureBookDoor>();
            // The picture-book number is page * c_DoorNum + door. For example, page 2, door 3 gives
            // number 15.
            door[i].Create(PictureBookSaveDataMgr.GetData((eCharaLabel)PictBookNoToCharaID(pageNum*c_DoorNum+i)));
        }

        string _pane = "Center";
        switch (Pos)
        {
            case 1:
                    _pane = "Right";
                    m_UINextPageObj = obj;
                    m_NextDoor = door;
                break;
            case -1:
                    _pane = "Left";
                    m_UIBackPageObj = obj;
                    m_BackDoor = door;
                break;
            default:
                    m_UIPageObj = obj;
                    m_Door = door;
                break;
        }
        obj.transform.parent = Util.FindChild(m_UIScrollObj, _pane).transform;
        obj.transform.localPosition = Vector3.zero;
    }

	/// <summary>
	/// Wait has no case, so nothing runs before Create or after exit.
	/// </summary>
	void Update () 
    {
        switch (m_Mode)
        {
            case eMode.Select:
                SelectExec();
                break;
            case eMode.ScrollRight:
                ScrollExec(+1);
                break;
            case eMode.ScrollLeft:
                ScrollExec(-1);
                break;
            case eMode.Flick:
                FlickExec();
                break;
            case eMode.ShowInfoWindow:
                ShowInfoWindowExec();
                break;
            case eMode.ShowReviewWindow:
                ShowReviewWindowExec();
                break;
        }
	}

    /// <summary>
    /// Resets timer and sub-step, so the next scroll starts from zero progress with its skipped
    /// first frame.
    /// </summary>
    void ChangeSelectMode()
    {
        m_Mode = eMode.Select;
        m_ScrollTimer = 0.0f;
        m_ModeStep = 0;
    }

    /// <summary>
    /// Checks run in a fixed order and each transition returns at once, so at most one of prompt,
    /// flick, exit, next, back or door tap happens per frame, with drags ahead of the buttons.
    /// </summary>
    void SelectExec()
    {
        //レビュー
        if (GameMgr.reviewStep == 0 && GameMgr.lastReviewTime < DateTime.Now && GameMgr.lastReviewTime.Date != DateTime.Now.Date)
        {
            // The ShowReviewWindow prompt needs reviewStep 0, a stored time on an earlier calendar
            // day, at least one unlocked entry and recoverPotNum of 0 or less.
            if (PictureBookSaveDataMgr.completeRate > 0 && GameMgr.recoverPotNum <= 0)
            {
                CommonUIWindow.GetInstance().CreateWindow(CommonUIWindow.eMode.SelectYesNo, AllText.GetText(eAllText.REVIEW_Android),CommonUIWindow.eSubMode.ReviewButton);
                m_Mode = eMode.ShowReviewWindow;
                return;
            }
        }

        if (m_isDown == false)
        {
            if (Input.GetButtonDown("Fire1"))
            {
                m_BasePos = Input.mousePosition;
                m_OldPos = Input.mousePosition;
                m_isDown = true;
            }
        }
        else
        {
            if (Input.GetButton("Fire1"))
            {
                // A drag counts once the pointer is more than 2% of the screen width from the
                // press point, e.g. beyond 20 px on a 1000 px screen.
                if (0.02f < Mathf.Abs(m_BasePos.x - Input.mousePosition.x) / Screen.width)
                {
                    bool bOK = true;
                    // The previous frame's offset gives the direction: a rightward drag would
                    // bring in the previous page and is refused on page 0, a leftward one on page
                    // 4; a refused drag stays in Select.
                    if (0 < m_OldPos.x - m_BasePos.x)
                    {
                        if (m_Page == 0)
                        {
                            bOK = false;
                        }
                    }
                    else
                    {
                        if (4 <= m_Page)
                        {
                            bOK = false;
                        }
                    }

                    if (bOK)
                    {
                        m_Mode = eMode.Flick;
                        m_OldPos = Input.mousePosition;
                        return;
                    }
                }
            }


            if (Input.GetButtonUp("Fire1"))
            {
                m_isDown = false;
            }

            //前回値-今回値で求まる
            m_OldPos = Input.mousePosition;
        }

        for (int i = 0; i < (int)eButton.Max; i++)
        {
            m_Button[i].Exec(Time.deltaTime);
        }

        // Exit is tested first, so it wins over the arrows and doors in the same frame.
        if (m_Button[(int)eButton.Exit].HitCheck(false, true))
        {
            DestoryPictureBook();
            GameMain.GetInstance().PlaySE(eGameSE.NG, false);
            return;
        }

        if (m_Button[(int)eButton.Next].HitCheck())
        {
            m_Mode = eMode.ScrollRight;
            GameMain.GetInstance().PlaySE(eGameSE.PageChange, false);
            return;
        }

        if (m_Button[(int)eButton.Back].HitCheck())
        {
            m_Mode = eMode.ScrollLeft;
            GameMain.GetInstance().PlaySE(eGameSE.PageChange, false);
            return;
        }

        // Only center-page doors are polled; reading isPush also clears that door's new flag, so
        // polling stops at the first hit.
        for (int i = 0; i < m_Door.Length; i++)
        {
            if(m_Door[i].isPush)
            {
                GameMain.GetInstance().PlaySE(eGameSE.Select, false);
                m_SelectData = m_Door[i].data;
                m_Mode = eMode.ShowInfoWindow;
                return; 
            }
        }

	}

    /// <summary>
    /// Pointer movement during the last frame as a fraction of screen width, positive when moving
    /// left; m_OldPos must not be updated before this is read.
    /// </summary>
    float GetSpeed()
    {
        return (m_OldPos.x - Input.mousePosition.x) / Screen.width;
    }

    void FlickExec()
    {
        // Drag offset as a fraction of screen width, negative for a leftward drag, and forced to
        // zero toward a page that does not exist.
        float _dirDist = (m_OldPos.x - m_BasePos.x) / Screen.width;

        //範囲制限
        if (_dirDist < 0)
        {
            if (4 <= m_Page)
            {
                _dirDist = 0.0f;
            }
        }
        else
        {
            if (m_Page == 0)
            {
                _dirDist = 0.0f;
            }
        }

        // After a release that did not turn the page, the offset shrinks to zero over 0.2 s: at
        // 0.1 s the factor is 1 - 0.1*5 = 0.5. At zero the mode returns to Select.
        if (m_isDown == false)
        {
            m_FlickRevertTimer += Time.deltaTime;
            float _r = Util.ReturnBig(0.0f, 1.0f - m_FlickRevertTimer * 5.0f);
            _dirDist *= _r;
            if ( _r <= 0.0f )
            {
                ChangeSelectMode();
            }
        }
        else
        {
            // On release the page turns if last-frame speed exceeds 1% of the width or the drag
            // exceeds 20%; otherwise the spring-back above runs on later frames.
            if (Input.GetButtonUp("Fire1"))
            {
                m_FlickRevertTimer = 0.0f;

                m_isDown = false;
                float speed = GetSpeed();
                if (_dirDist != 0.0f)
                {
                    if (0.01f < Mathf.Abs(speed) || 0.2f < Mathf.Abs(_dirDist))
                    {
                        GameMain.GetInstance().PlaySE(eGameSE.PageChange, false);
                        // ScrollExec resumes at progress |d|*0.77. Example: d = -0.3 gives timer
                        // 0.077, progress 0.231 and a scroll to the next page.
                        m_ScrollTimer = Mathf.Abs(_dirDist) * 0.77f / 3.0f;
                        if (_dirDist < 0.0f)
                        {
                            m_Mode = eMode.ScrollRight;
                        }
                        else
                        {
                            m_Mode = eMode.ScrollLeft;
                        }
                    }
                }
                return;
            }
            //前回値-今回値で求まる
            m_OldPos = Input.mousePosition;

        }

        Vector3 _pos = m_UIScrollObj.transform.position;
        // Absolute x, not an increment: d = -0.2 puts the root at 3.55*-0.2*0.77 ≈ -0.55.
        _pos.x = c_PageDist * _dirDist *0.77f;
        m_UIScrollObj.transform.position = _pos;
    }

    /// <summary>
    /// Dir +1 moves the root toward negative x to bring in the Right page; -1 moves it toward
    /// positive x for the Left page.
    /// </summary>
    void ScrollExec(int Dir)//+1or-1
    {
        //コリジョンの構築のさせ方が不味く1フレーム動かしている
        if (m_ModeStep == 0)
        {
            m_ModeStep++;
            return;
        }

        float _dist = 1.0f * -(float)Dir;
        float _rate = Util.ReturnSmall(m_ScrollTimer * 3.0f, 1.0f);
        Vector3 _pos = m_UIScrollObj.transform.position;
        // At full progress the slots rotate: for Dir +1 the back page is destroyed, current
        // becomes back and next becomes current; Dir -1 mirrors this.
        if (1.0f <= _rate)
        {
            if (Dir == 1)
            {
                //backを破棄し、入れ替える
                m_BackDoor = m_Door;
                m_Door = m_NextDoor;
                Util.SafeDestroy(ref m_UIBackPageObj);
                m_UIBackPageObj = m_UIPageObj;
                m_UIPageObj = m_UINextPageObj;
                m_UINextPageObj = null;
            }
            else
            {
                //nextを破棄し、入れ替える
                m_NextDoor = m_Door;
                m_Door = m_BackDoor;
                Util.SafeDestroy(ref m_UINextPageObj);
                m_UINextPageObj = m_UIPageObj;
                m_UIPageObj = m_UIBackPageObj;
                m_UIBackPageObj = null;
            }
            // m_Page must change before CreatePage(Dir), which builds the new neighbour relative
            // to it and does nothing past page 0 or 4.
            m_Page += Dir;
            CreatePage(Dir);

            //座標調整
            m_UIPageObj.transform.parent = Util.FindChild(m_UIScrollObj, "Center").transform;
            m_UIPageObj.transform.localPosition = Vector3.zero;

            // Surviving pages move into the slots for their new roles, and the root snaps back to
            // x 0 in the same frame.
            if (m_UINextPageObj != null)
            {
                m_UINextPageObj.transform.parent = Util.FindChild(m_UIScrollObj, "Right").transform;
                m_UINextPageObj.transform.localPosition = Vector3.zero;
            }
            if (m_UIBackPageObj != null)
            {
                m_UIBackPageObj.transform.parent = Util.FindChild(m_UIScrollObj, "Left").transform;
                m_UIBackPageObj.transform.localPosition = Vector3.zero;
            }

            //中央へ
            m_UIPageObj.transform.parent = Util.FindChild(m_UIScrollObj, "Center").transform;
            m_UIPageObj.transform.localPosition = Vector3.zero;


            _pos.x = 0.0f;

            //矢印の表示管理
            ButtonDispCheck();

            ChangeSelectMode();
        }
        else
        {
            // Sine ease toward one page distance: for Dir +1, progress 0.5 gives -3.55*sin(π/4) ≈
            // -2.51.
            _pos.x = _dist * c_PageDist * Mathf.Sin((Mathf.PI / 2.0f) * _rate);
        }

        m_UIScrollObj.transform.position = _pos;

        m_ScrollTimer += Time.deltaTime;
    }

    /// <summary>
    /// The first frame builds the window from m_SelectData at local z -2; later frames poll its
    /// back button and return to Select on a hit.
    /// </summary>
    void ShowInfoWindowExec()
    {
        if (m_InfoWindow == null)
        {
            GameObject obj = Instantiate(WindowUIPrefab) as GameObject;
            m_InfoWindow = obj.AddComponent<PictureBookInfoWindow>();
            m_InfoWindow.transform.parent = transform;
            m_InfoWindow.transform.localPosition = new Vector3(0.0f, 0.0f, -2.0f);
            m_InfoWindow.Create(m_SelectData);
        }
        else
        {
            if (m_InfoWindow.isPush)
            {
                GameMain.GetInstance().PlaySE(eGameSE.NG, false);
                Destroy(m_InfoWindow.gameObject);
                m_InfoWindow = null;
                ChangeSelectMode();
            }
        }

    }

    void ShowReviewWindowExec()
    {
        // Polls the shared window until it reports No or Yes. Both record the current time, which
        // with SelectExec's calendar-day check keeps the prompt away for the rest of that day.
        if (CommonUIWindow.GetInstance().mode == CommonUIWindow.eMode.No)
        {
            GameMgr.lastReviewTime = DateTime.Now;
            ChangeSelectMode();
            CommonUIWindow.GetInstance().DestroyWindow();
        }
        if (CommonUIWindow.GetInstance().mode == CommonUIWindow.eMode.Yes)
        {
            GameMgr.lastReviewTime = DateTime.Now;
            // While reviewStep stays 1, SelectExec no longer offers the prompt. The state is saved
            // before the URL from the text table opens.
            GameMgr.reviewStep = 1;

            SaveMgr.Save(false);

            Application.OpenURL(AllText.GetText(eAllText.URL_GooglePlay));
            ChangeSelectMode(); 
            CommonUIWindow.GetInstance().DestroyWindow();
        }
    }

    /// <summary>
    /// The first page-number sprite shows m_Page+1 (page 2 selects Zukan_PageNo_03), and the second
    /// always shows 5, the page count.
    /// </summary>
    void ButtonDispCheck()
    {
        tk2dSprite spr = Util.FindChild(m_UIMainObj, "PageNo01").GetComponent<tk2dSprite>();
        spr.spriteId = Util.SearchSpriteID(spr, "Zukan_PageNo_0" + (m_Page+1).ToString());
        spr = Util.FindChild(m_UIMainObj, "PageNo06").GetComponent<tk2dSprite>();
        spr.spriteId = Util.SearchSpriteID(spr, "Zukan_PageNo_0" + (5).ToString());


        // Arrows are hidden on the first and last page, matching the drag limits in SelectExec and
        // FlickExec.
        Util.FindChild(m_UIMainObj, "Btn_ScrollLeft").SetActive( !(m_Page == 0) );
        Util.FindChild(m_UIMainObj, "Btn_ScrollRight").SetActive(!(m_Page == 4));
    }
}
