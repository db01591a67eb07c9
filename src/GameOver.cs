/*
 * Runs the game-over sequence as a per-frame state machine. SetGameOver spawns the shutter prefab,
 * offset for the screen aspect, and picks the first mode; Update then dispatches on m_Mode through
 * the start animation, the choice windows, an optional shop prompt, a confirmation step and the
 * closing animation, which destroys the shutter and returns to Wait. Player choices are read each
 * frame from CommonUIWindow's mode. Continuing spends one GameMgr.recoverPotNum and refills rhythm
 * through CharaMgr; continuing or restarting clears GameMgr.isGameOver and saves. SetEnableWindow
 * lets other code hide and restore the window during the choice modes, and OnGUI draws clickable
 * PropeIcon icons while in Select or UseCheck.
 */
using UnityEngine;

public class GameOver : EBSingleton<GameOver>
{
	public enum eMode
	{
		Wait = 0,
		StartAnim,
		Select,
		SelectShopOpen,
		UseCheck,
		EndAnim,
	}

	//Shutter prefab.
	public GameObject ShutterPrefab;
	//Current mode.
	private eMode m_Mode;
	//Shutter object.
	private GameObject m_ShutterObj;
	//Start Timer.
	private float m_StartTimer;
	//Start SE Done.
	private bool m_StartSEDone;
	//Open Shop flag.
	private bool m_isOpenShop;
	//Enable window.
	private bool m_EnableWindow = true;

	//Screen aspect ratio adjust.
	private static float[] s_SRAdjY =
	{
		0.0f,
		-0.4324803f,
		-0.3964403f,
		-0.3140631f,
	};

	//Screen ratio list.
	private static float[] s_ScreenRatio =
	{
		16.0f / 9.0f,
		16.0f / 10.0f,
		1.5f,
		4.0f / 3.0f,
	};

	/// <summary>
	/// Get current game over state.
	/// </summary>
	public bool isGameOver
	{
		get
		{
			// Only Wait counts as idle, so this stays true until EndAnimExec has destroyed the
			// shutter.
			return m_Mode != eMode.Wait;	
		}
	}

	/// <summary>
	/// Get and Set open shop flag.
	/// </summary>
	public bool isOpenShop
	{
		get
		{
			return m_isOpenShop;
		}
		set
		{
			m_isOpenShop = value;
		}
	}

	/// <summary>
	/// Get current mode.
	/// </summary>
	public eMode mode
	{
		get
		{
			return m_Mode;
		}
	}

	/// <summary>
	/// Is enable window?
	/// </summary>
	public bool EnableWindow
	{
		get
		{
			return m_EnableWindow;
		}
	}

	/// <summary>
	/// Update.
	/// </summary>
	void Update() 
	{
		switch(m_Mode)
		{
			case eMode.StartAnim:
				StartAnimExec();
				break;
			
			case eMode.Select:
				SelectExec();
				break;

			case eMode.SelectShopOpen:
				SelectShopOpen();
				break;

			case eMode.UseCheck:
				UseCheckExec();
				break;

			case eMode.EndAnim:
				EndAnimExec();
				break;

		}
	}

	/// <summary>
	/// Get screen aspect ratio adjust.
	/// </summary>
	private float GetRatioAdj()
	{
		// Interpolates the shutter's Y offset between table entries; both tables must be the same
		// length, with ratios in descending order. For example, at 1.7 the ratio falls between
		// 16/9 and 1.6, so par = (1.7778 - 1.7) / (1.7778 - 1.6) ≈ 0.4375 and adjY ≈ 0 * 0.5625 +
		// (-0.4325) * 0.4375 ≈ -0.189.
		float ratio = (float)Screen.width / (float)Screen.height;

		// Screens at least as wide as 16:9 take the first entry unchanged.
		if(ratio >= s_ScreenRatio[0])
		{
			return s_SRAdjY[0];
		}

		for(int i = 0;i < s_ScreenRatio.Length - 1;i++)
		{
			if(ratio >= s_ScreenRatio[i + 1] && ratio < s_ScreenRatio[i])
			{
				float par = (s_ScreenRatio[i] - ratio) / (s_ScreenRatio[i] - s_ScreenRatio[i + 1]);
				float adjY = s_SRAdjY[i] * (1.0f - par) + s_SRAdjY[i + 1] * par;
				return adjY;
			}
		}

		// Ratios narrower than 4:3 fall through every bracket and are clamped to the last entry.
		return s_SRAdjY[s_ScreenRatio.Length - 1];
	}

	/// <summary>
	/// Set game over.
	/// </summary>
	public void SetGameOver(bool isLoad = false)
	{
		// The shutter is parented to this object and kept in m_ShutterObj, because every later
		// mode reads its Animation component.
		m_ShutterObj = GameObject.Instantiate(ShutterPrefab) as GameObject;
		m_ShutterObj.transform.parent = transform;
		m_ShutterObj.transform.position = new Vector3(0.0f, GetRatioAdj(), 0.0f);

		m_StartTimer = 0.0f;
		m_StartSEDone = false;

		// On a fresh game over, the shutter plays its own start animation, and StartAnimExec waits
		// for that animation to finish.
		if(!isLoad)
		{
			GameMain.GetInstance().PlaySE(eGameSE.ShutterStart);
			m_Mode = eMode.StartAnim;
		}
		else
		{
			// This is the resume path after a load: the shutter is already closed, so no start
			// animation plays; the rhythm is refilled for the time away and decides the state.
			CharaMgr.GetInstance().PlayRhythmExec(false);

			// With rhythm full after the refill, the game over is skipped: the shutter opens at
			// once and the state is saved, as after a continue.
			if(CharaMgr.PlayRhythmMax <= CharaMgr.GetInstance().playRhythm)
			{
				//Nothing prope pot.
				m_ShutterObj.animation.Play("ShutterOpen");
				GameMain.GetInstance().PlaySE(eGameSE.ShutterStart);
				m_Mode = eMode.EndAnim;
				GameMgr.isGameOver = false;
				SaveMgr.Save(false);
			}
			else
			{
				//Existence prope pot.
				m_ShutterObj.animation.Stop();
				// Poses the shutter at the first frame of ShutterOpen without playing it, then
				// goes straight to the main choice window.
				m_ShutterObj.SampleAnimation(m_ShutterObj.animation.GetClip("ShutterOpen"), 0);
				m_StartSEDone = true;

				CommonUIWindow.GetInstance().CreateWindow(CommonUIWindow.eMode.SelectUsePRPot, AllText.GetText(eAllText.GO_WindowMes), CommonUIWindow.eSubMode.GameOverMainWindow);
				m_Mode = eMode.Select;
			}
		}

		// Reset on every game over, so a shop request from an earlier game over does not carry
		// over.
		m_isOpenShop = false;
	}

	/// <summary>
	/// Start anim exec.
	/// </summary>
	private void StartAnimExec()
	{
		if(m_StartSEDone == false)
		{
			m_StartTimer += Time.deltaTime;
			// The end sound effect plays once, 0.6 seconds into the start animation; m_StartSEDone
			// stops it from repeating.
			if(0.6f <= m_StartTimer)
			{
				GameMain.GetInstance().PlaySE(eGameSE.ShutterEnd);
				m_StartSEDone = true;
			}
		}

		Animation anim = m_ShutterObj.GetComponent<Animation>();
		// The main window only appears once the shutter animation stops, whatever the timer has
		// reached.
		if(!anim.isPlaying)
		{
			CommonUIWindow.GetInstance().CreateWindow(CommonUIWindow.eMode.SelectUsePRPot, AllText.GetText(eAllText.GO_WindowMes), CommonUIWindow.eSubMode.GameOverMainWindow);
			m_Mode = eMode.Select;
		}
	}

	/// <summary>
	/// Select exec.
	/// </summary>
	private void SelectExec()
	{
		Animation anim = m_ShutterObj.GetComponent<Animation>();
		bool forceContinue = false;

		//Continue exec.
		if(CommonUIWindow.GetInstance().mode == CommonUIWindow.eMode.Yes)
		{
			// With no pots left, a continue becomes a prompt to open the shop.
			if(GameMgr.recoverPotNum <= 0)
			{
				//Shop ope.
				CommonUIWindow.GetInstance().DestroyWindow();
				CommonUIWindow.GetInstance().CreateWindow(CommonUIWindow.eMode.SelectYesNo, AllText.GetText(eAllText.GO_Shop), CommonUIWindow.eSubMode.ShopOpen);
				m_Mode = eMode.SelectShopOpen;
				return;
			}

			// If some rhythm remains, spending a pot must first be confirmed in UseCheck; at zero
			// rhythm the pot is spent at once.
			if(0.0f < CharaMgr.GetInstance().playRhythm)
			{
				//Exist play rhythm. Confirm recover prope pot.
				CommonUIWindow.GetInstance().DestroyWindow();
				CommonUIWindow.GetInstance().CreateWindow(CommonUIWindow.eMode.SelectUsePRPot, AllText.GetText(eAllText.GO_UseCheckMes), CommonUIWindow.eSubMode.GameOverMainWindow);
				m_Mode = eMode.UseCheck;
				return;
			}
			else
			{

				CharaMgr.GetInstance().ForceRecoverPlayRhythm(true);
				GameMgr.recoverPotNum--;

				// Sends the continue through the same exit path as Restart; Restart itself spends
				// no pot.
				forceContinue = true;
			}
		}

		//Restart exec.
		if(CommonUIWindow.GetInstance().mode == CommonUIWindow.eMode.Restart || forceContinue)
		{
			CommonUIWindow.GetInstance().DestroyWindow();
			anim.Play("ShutterOpen");
			GameMain.GetInstance().PlaySE(eGameSE.ShutterStart);
			m_Mode = eMode.EndAnim;
			GameMgr.isGameOver = false;
			
			SaveMgr.Save(false);
		}
	}

	/// <summary>
	/// Select shop open.
	/// </summary>
	private void SelectShopOpen()
	{
		// Yes and No both return to the main window; only Yes sets m_isOpenShop, for other code to
		// act on. Any other window mode keeps this mode waiting.
		if(CommonUIWindow.GetInstance().mode == CommonUIWindow.eMode.Yes)
		{
			m_isOpenShop = true;

			CommonUIWindow.GetInstance().DestroyWindow();
			CommonUIWindow.GetInstance().CreateWindow(CommonUIWindow.eMode.SelectUsePRPot, AllText.GetText(eAllText.GO_WindowMes), CommonUIWindow.eSubMode.GameOverMainWindow);
			m_Mode = eMode.Select;

		}
		else if(CommonUIWindow.GetInstance().mode == CommonUIWindow.eMode.No)
		{
			CommonUIWindow.GetInstance().DestroyWindow();
			CommonUIWindow.GetInstance().CreateWindow(CommonUIWindow.eMode.SelectUsePRPot, AllText.GetText(eAllText.GO_WindowMes), CommonUIWindow.eSubMode.GameOverMainWindow);
			m_Mode = eMode.Select;
		}
	}

	/// <summary>
	/// Use check exec.
	/// </summary>
	private void UseCheckExec()
	{
		Animation anim = m_ShutterObj.GetComponent<Animation>();
		bool forceContinue = false;

		//Continue exec.
		if(CommonUIWindow.GetInstance().mode == CommonUIWindow.eMode.Yes)
		{
			// The confirmation has already been asked, so Yes here spends a pot without rechecking
			// rhythm.
			if(GameMgr.recoverPotNum <= 0)
			{
				//Shop ope.
				CommonUIWindow.GetInstance().DestroyWindow();
				CommonUIWindow.GetInstance().CreateWindow(CommonUIWindow.eMode.SelectYesNo, AllText.GetText(eAllText.GO_Shop), CommonUIWindow.eSubMode.ShopOpen);
				m_Mode = eMode.SelectShopOpen;
				return;
			}

			CharaMgr.GetInstance().ForceRecoverPlayRhythm(true);
			GameMgr.recoverPotNum--;
			
			forceContinue = true;
		}
		
		//Restart exec.
		if(CommonUIWindow.GetInstance().mode == CommonUIWindow.eMode.Restart || forceContinue)
		{
			CommonUIWindow.GetInstance().DestroyWindow();
			anim.Play("ShutterOpen");
			GameMain.GetInstance().PlaySE(eGameSE.ShutterStart);
			m_Mode = eMode.EndAnim;
			GameMgr.isGameOver = false;
			
			SaveMgr.Save(false);
		}
	}

	/// <summary>
	/// End anim exec.
	/// </summary>
	private void EndAnimExec()
	{
		Animation anim = m_ShutterObj.GetComponent<Animation>();
		// Waits for ShutterOpen to finish before destroying the shutter; Wait also makes
		// isGameOver false.
		if(!anim.isPlaying)
		{
			Util.SafeDestroy(ref m_ShutterObj);
			m_Mode = eMode.Wait;
		}
	}

	/// <summary>
	/// Set enable window.
	/// </summary>
	public void SetEnableWindow(bool isEnable)
	{
		// Ignored outside the three choice modes, where no window is owned, and m_EnableWindow is
		// then left unchanged.
		switch(m_Mode)
		{
		case eMode.Select:
		case eMode.SelectShopOpen:
		case eMode.UseCheck:
			break;
		default:
			return;
		}

		m_EnableWindow = isEnable;

		if(isEnable && CommonUIWindow.GetInstance().mode == CommonUIWindow.eMode.Wait)
		{
			// Restoring from UseCheck drops back to Select with the main message, so the
			// confirmation must be answered again.
			if(m_Mode == eMode.Select || m_Mode == eMode.UseCheck)
			{
				m_Mode = eMode.Select;
				CommonUIWindow.GetInstance().CreateWindow(CommonUIWindow.eMode.SelectUsePRPot, AllText.GetText(eAllText.GO_WindowMes), CommonUIWindow.eSubMode.GameOverMainWindow);
			}
			else
			{
				CommonUIWindow.GetInstance().CreateWindow(CommonUIWindow.eMode.SelectYesNo, AllText.GetText(eAllText.GO_Shop), CommonUIWindow.eSubMode.ShopOpen);
			}
		}

		// Hiding destroys the window but keeps m_Mode, so a later enable can rebuild the matching
		// window.
		if(!isEnable && CommonUIWindow.GetInstance().mode != CommonUIWindow.eMode.Wait)
		{
			CommonUIWindow.GetInstance().DestroyWindow();
		}
	}

	/// <summary>
	/// Check icon disp.
	/// </summary>
	private bool CheckIconDisp()
	{
		bool ret = true;
		Texture2D[] iconList = PropeIcon.GetIconList();
		
		// Icons are hidden while the window is disabled, outside Select and UseCheck, or when
		// there are no icons.
		if(!EnableWindow)
		{
			ret = false;
		}
		else if(EBSingleton<GameOver>.GetInstance().mode != GameOver.eMode.Select &&
				EBSingleton<GameOver>.GetInstance().mode != GameOver.eMode.UseCheck)
		{
			ret = false;
		}
		else if(iconList == null)
		{
			ret = false;
		}
		else if(iconList.Length <= 0)
		{
			ret = false;
		}

		return ret;
	}

	/// <summary>
	/// On GUI.
	/// </summary>
	void OnGUI()
	{
		if(!CheckIconDisp())
		{
			return;
		}

		Texture2D[] iconList = PropeIcon.GetIconList();
		if(iconList == null)
		{
			return;
		}

		int iconNum = iconList.Length;
		bool click = false;

		// Icons are square, each 10% of the screen width, and at most four are drawn.
		float headIconSize = Screen.width * 0.1f;
		
		if(4 < iconNum) iconNum = 4;
		
		for(int i = 0;i < iconNum;i++)
		{
			Rect rcHeadIcon = new Rect(headIconSize * i,
			                           Screen.height - headIconSize,
			                           headIconSize,
			                           headIconSize);
			
			if(2 <= i)
			{
				// The first two icons sit at the bottom-left and the next two at the bottom-right.
				// For example, at width 1000 the size is 100 and the icons sit at x 0, 100, 800
				// and 900.
				rcHeadIcon.x = Screen.width - headIconSize * (2 + (2 - i));
			}
			
			//Draw icon.
			Graphics.DrawTexture(rcHeadIcon, iconList[i]);
			
			//Click head icon.
			if(Event.current.type == EventType.MouseDown &&
			   Input.GetButtonDown("Fire1"))
			{
				Vector3 mousePos = Input.mousePosition;
				// Input.mousePosition counts Y from the bottom and GUI rects count from the top,
				// so Y is flipped before the hit test.
				mousePos.y = Screen.height - mousePos.y;
				
				// The click flag limits each mouse event to one ClickIcon call.
				if(rcHeadIcon.Contains(mousePos) && !click)
				{
					PropeIcon.ClickIcon(i);
					click = true;
				}
			}
		}
	}
}
