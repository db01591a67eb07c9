/*
 * Drives one bath faucet handle, cold or hot, that the player turns by touch to set
 * BathTempMgr.coldWater or bolingWater. Create must run first: it finds the GUI camera, sets the
 * sprite for the equipment level and makes sure a BoxCollider exists. Update does nothing until
 * the camera is set, or while GameMain is not in GameMain mode. Each frame Update reads the
 * control style from SettingData.HandleMode and runs RotateMode or UpDownMode. Both use m_Step 0
 * to wait for a touch that ray-hits the collider and m_Step 1 to follow that finger by ID until it
 * lifts or vanishes, then rotate the sprite to 270 degrees times the water value.
 */
using UnityEngine;

/// <summary>
/// 蛇口ハンドル。
/// </summary>
public class HandleInput : MonoBehaviour
{
	//########################################################
	/// <summary>蛇口ハンドル状態種類</summary>
	//########################################################
	public enum eType : int
	{
		Rotate = 0,		//! 回転
		UpDown,			//! 上下
		Max
	}

	//########################################################
	// メンバ変数
	//########################################################
	private bool m_isCold;				//! 冷水側かどうか
	private Camera m_GUICamera;
	private BoxCollider m_Collider;
	/// <summary>
	/// 0 while waiting for a touch on the handle, 1 while following the finger in m_InputID. An
	/// m_InputID of -1 means no finger.
	/// </summary>
	private int m_Step;
	private int m_InputID = -1;
	private Vector3 m_StartPos;
	/// <summary>
	/// Water value at the last step of the drag. RotateMode stores it negated, and UpDownMode
	/// stores it as is.
	/// </summary>
	private float m_BaseRate;
	/// <summary>
	/// Set once an open or close sound has played for the current movement, so the sound does not
	/// repeat every frame.
	/// </summary>
	private bool m_MoveLastFrame = false;

	/// <summary> 水量ハンドル蛇口状態 </summary>
	private eType m_Type;
	/// <summary>
	/// A value set here lasts only until the next Update, which reloads m_Type from
	/// SettingData.HandleMode.
	/// </summary>
	public eType type
	{
		get { return m_Type; }
		set { m_Type = value; }
	}

	//########################################################
	/// <summary>蛇口ハンドル作成</summary>
	/// <param name="isCold">if set to <c>true</c> [is cold].</param>
	//########################################################
	public bool Create(bool isCold)
	{
		m_GUICamera = GameObject.Find("GUICamera").camera;

		m_isCold = isCold;

		// Needs m_isCold set first, since it picks the cold or hot sprite table.
		HandleUpdate();

		// コライダー
		m_Collider = gameObject.GetComponent<BoxCollider>();
		if(m_Collider == null)
		{
			m_Collider = gameObject.AddComponent<BoxCollider>();
		}

		return true;
	}

	//########################################################
	/// <summary>蛇口ハンドルの見た目更新</summary>
	//########################################################
	public void HandleUpdate()
	{
		tk2dSprite myKraan = gameObject.GetComponent<tk2dSprite>();
		if(m_isCold)
		{
			// EquipmentMgr.kraanLV indexes a five-entry table, so it must be 0 to 4.
			myKraan.spriteId = Util.SearchSpriteID(myKraan, s_ColdKraanSpriteName[EquipmentMgr.kraanLV]);
		}
		else
		{
			myKraan.spriteId = Util.SearchSpriteID(myKraan, s_HotKraanSpriteName[EquipmentMgr.kraanLV]);
		}
	}
	private static string[] s_ColdKraanSpriteName =
	{
		"Game_MizuBtn",
		"Game_MizuBtn_02",
		"Game_MizuBtn_03",
		"Game_MizuBtn_04",
		"Game_MizuBtn_05",
	};

	private static string[] s_HotKraanSpriteName =
	{
		"Game_OyuBtn",
		"Game_OyuBtn_02",
		"Game_OyuBtn_03",
		"Game_OyuBtn_04",
		"Game_OyuBtn_05",
	};

	//########################################################
	/// <summary>レイキャスト処理</summary>
	/// <param name="pos">Position.</param>
	//########################################################
	private bool RayCast(Vector3 pos)
	{
		Ray ray = m_GUICamera.ScreenPointToRay(pos);
		RaycastHit hit;

		bool isHit = m_Collider.Raycast(ray, out hit, 100000000.0f);
		if(isHit)
		{
			return true;
		}
		return false;
	}

	//########################################################
	/// <summary>水色変更位置測定用の中心を計算して返す</summary>
	/// <returns>The center.</returns>
	//########################################################
	Vector3 GetCenter()
	{
		float gsize = (1.0f / CameraMgr.GetGuiSize());
		// Converts the handle's world position to screen pixels: world units are scaled by half
		// the screen height over CameraMgr.GetGuiSize() and offset from the screen center. On a
		// 1920x1080 screen with a GUI size of 1 and x = 0.5, the center x is 960 + 0.5 * 540 =
		// 1230.
		return new Vector3(Screen.width * 0.5f + (transform.position.x * Screen.height * 0.5f * gsize), Screen.height * 0.5f + (transform.position.y * Screen.height * 0.5f * gsize), 0.0f);
	}

	public void Update()
	{
		if(m_GUICamera == null)
		{
			return;
		}

		if(EBSingleton<GameMain>.GetInstance().mode != GameMain.eMode.GameMain)
		{
			return;
		}

		// Cooldown for the rotate-mode sound. It counts down every game-mode frame and goes
		// negative while idle.
		m_SETimer -= Time.deltaTime;

		m_Type = (eType)SettingData.HandleMode;
		switch(m_Type)
		{
		case eType.Rotate:
			RotateMode();
			break;
		case eType.UpDown:
			UpDownMode();
			break;
		}
	}

	//########################################################
	/// <summary>蛇口ハンドルの回転状態を強制反映する。
	/// 大元の原因は直接的な値の参照で回転角を求めていたから、、</summary>
	//########################################################
	public void HandleRotForceUpdate()
	{
		if(m_Step == 0)
		{
			return;
		}

		GameInputData inputData = GameInput.GetInput(m_InputID);
		if(inputData == null)
		{
			m_Step = 0;
			m_InputID = -1;
			return;
		}
		else
		{
			if(inputData.State == eGameInputState.Up)
			{
				m_Step = 0;
				m_InputID = -1;
				return;
			}
		}

		// If the tracked finger is still over the handle, the drag restarts from the finger's
		// current position and the current water value, so the next RotateMode frame measures
		// rotation from here. Otherwise the drag ends.
		if(RayCast(inputData.Pos))
		{
			m_MoveLastFrame = false;
			m_StartPos = inputData.Pos;
			m_StartPos.z = 0.0f;

			m_Step = 1;
			if(m_isCold)
			{
				m_BaseRate = -BathTempMgr.coldWater;
			}
			else
			{
				m_BaseRate = -BathTempMgr.bolingWater;
			}
		}
		else
		{
			m_Step = 0;
			m_InputID = -1;
		}
	}

	//########################################################
	/// <summary>回転モード</summary>
	//########################################################
	private void RotateMode()
	{
		switch(m_Step)
		{
		case 0:
			// Every touch is tested, so when several hit the handle, the last one in the list is
			// the one followed.
			for(int i = 0; i < GameInput.GetInputCount(); i++)
			{
				GameInputData inputData = GameInput.GetInputFromIndex(i);
				if(RayCast(inputData.Pos))
				{
					m_MoveLastFrame = false;
					m_InputID = inputData.InputID;
					m_StartPos = inputData.Pos;
					m_StartPos.z = 0.0f;

					m_Step = 1;
					if(m_isCold)
					{
						// The rate is kept negated in this mode, so the working result runs from
						// -1 to 0 while the water value runs from 1 to 0.
						m_BaseRate = -BathTempMgr.coldWater;
					}
					else
					{
						m_BaseRate = -BathTempMgr.bolingWater;
					}
				}
			}
			break;

		case 1:
		{
			GameInputData inputData = GameInput.GetInput(m_InputID);
			if(inputData == null)
			{
				m_Step = 0;
				m_InputID = -1;
			}
			else
			{
				if(inputData.State == eGameInputState.Up)
				{
					m_Step = 0;
					m_InputID = -1;
				}
				else if(inputData.State == eGameInputState.Press)
				{
					Vector3 center = GetCenter();

					// 「開始時と現在で±180をまたいだら」という情報が必要
					float stAngle = Mathf.Atan2(m_StartPos.y - center.y, m_StartPos.x - center.x) * Mathf.Rad2Deg;
					float enAngle = Mathf.Atan2(inputData.Pos.y - center.y, inputData.Pos.x - center.x) * Mathf.Rad2Deg;
					float retAngle = enAngle - stAngle;

					// Brings the difference into -180..180 so that crossing the atan2 seam counts
					// as a small turn. A start of 170 and a current angle of -170 give -340, which
					// becomes 20.
					if(retAngle > 180.0f)
					{
						retAngle -= 360.0f;
					}
					else if(retAngle < -180.0f)
					{
						retAngle += 360.0f;
					}

					// A 270-degree sweep covers the full range. With retAngle 27 and m_BaseRate
					// -0.4, result is -0.5 and the stored water becomes 0.5, so counter-clockwise
					// finger travel raises the value.
					float result = m_BaseRate - (retAngle / 270.0f);
					// Plays the close or open sound once per movement, at most once a second
					// through m_SETimer. It is re-armed only when a frame brings no change.
					if(!m_MoveLastFrame && Mathf.Abs(result - m_BaseRate) > 0.01f)
					{
						if(result < m_BaseRate)
						{
							if(m_SETimer <= 0.0f)
							{
								EBSingleton<GameMain>.GetInstance().PlaySE(eGameSE.CloseHandle);
								m_SETimer = 1.0f;
							}
							m_MoveLastFrame = true;
						}
						else if(result > m_BaseRate)
						{
							if(m_SETimer <= 0.0f)
							{
								EBSingleton<GameMain>.GetInstance().PlaySE(eGameSE.OpenHandle);
								m_SETimer = 1.0f;
							}
							m_MoveLastFrame = true;
						}
					}
					else if(result == m_BaseRate)
					{
						m_MoveLastFrame = false;
					}

					// 角度的に無理のあるギリギリの部分では止まるようにする
					if(-0.8f > result && m_BaseRate >= -0.1f)
					{
						// Starting near zero, a drop below -0.8 in a single frame is too large a
						// jump for a real turn, so the value is held at 0.
						result = 0.0f;
					}
					else if(-0.2f < result && m_BaseRate < -0.9f)
					{
						result = 1.0f;
					}
					else if(-1.0f > result)
					{
						// These last two branches keep result within -1..0.
						result = -1.0f;
					}
					else if(result > 0.0f)
					{
						result = 0.0f;
					}

					if(m_isCold)
					{
						BathTempMgr.coldWater = -result;
					}
					else
					{
						BathTempMgr.bolingWater = -result;
					}

					// Start position and base rate advance every frame, so each step measures only
					// this frame's turn from the stored water value.
					m_StartPos = inputData.Pos;
					if(m_isCold)
					{
						m_BaseRate = -BathTempMgr.coldWater;
					}
					else
					{
						m_BaseRate = -BathTempMgr.bolingWater;
					}
				}
			}
			break;
		}
		}

		if(m_isCold)
		{
			// The sprite's z rotation follows the stored value: 0.5 gives 135 degrees.
			gameObject.transform.eulerAngles = new Vector3(0.0f, 0.0f, (270.0f * BathTempMgr.coldWater));
		}
		else
		{
			gameObject.transform.eulerAngles = new Vector3(0.0f, 0.0f, (270.0f * BathTempMgr.bolingWater));
		}
	}

	//########################################################
	/// <summary>上下モード</summary>
	//########################################################
	private void UpDownMode()
	{
		switch(m_Step)
		{
		case 0:
			for(int i = 0; i < GameInput.GetInputCount(); i++)
			{
				m_MoveLastFrame = false;
				// Cleared on every loop pass. m_OldMoveRate holds the previous frame's
				// displacement and starts each drag at 0.
				m_OldMoveRate = 0.0f;

				GameInputData inputData = GameInput.GetInputFromIndex(i);
				if(RayCast(inputData.Pos))
				{
					m_MoveLastFrame = false;
					m_InputID = inputData.InputID;
					m_StartPos = inputData.Pos;
					m_StartPos.z = 0.0f;

					m_Step = 1;
					if(m_isCold)
					{
						// Unlike in RotateMode, the base is stored as is and stays fixed for the
						// whole drag.
						m_BaseRate = BathTempMgr.coldWater;
					}
					else
					{
						m_BaseRate = BathTempMgr.bolingWater;
					}
				}
			}
			break;

		case 1:
			{
				GameInputData inputData = GameInput.GetInput(m_InputID);
				if(inputData == null)
				{
					m_Step = 0;
					m_InputID = -1;
				}
				else
				{
					if(inputData.State == eGameInputState.Up)
					{
						m_Step = 0;
						m_InputID = -1;
					}
					else if(inputData.State == eGameInputState.Press)
					{
						// 上下移動の変化は30%の範囲で最大(端から端までで30%)
						float val = (inputData.Pos.y - m_StartPos.y) / (Screen.height * 0.3f);
						// val is the total vertical travel since the touch began, in units of 30%
						// of the screen height. On a 1000-pixel screen, 150 pixels up gives 0.5,
						// so a base of 0.3 becomes 0.8. The two Util calls then bound the result
						// to 0..1.
						float result = m_BaseRate + val;
						result = Util.ReturnBig(result, 0.0f);
						result = Util.ReturnSmall(result, 1.0f);
						if(m_isCold)
						{
							BathTempMgr.coldWater = result;
						}
						else
						{
							BathTempMgr.bolingWater = result;
						}

						// Direction comes from the change in val since the last frame. This mode
						// has no sound cooldown, and the flag is re-armed only when val is
						// unchanged.
						if(!m_MoveLastFrame && Mathf.Abs(val - m_OldMoveRate) > 0.01f)
						{
							if(val - m_OldMoveRate < 0.0f)
							{
								EBSingleton<GameMain>.GetInstance().PlaySE(eGameSE.CloseHandle);
								m_MoveLastFrame = true;
							}
							else if(val - m_OldMoveRate > 0.0f)
							{
								EBSingleton<GameMain>.GetInstance().PlaySE(eGameSE.OpenHandle);
								m_MoveLastFrame = true;
							}
						}
						if(val == m_OldMoveRate)
						{
							m_MoveLastFrame = false;
						}
						m_OldMoveRate = val;
					}
				}
				break;
			}
		}
		if(m_isCold)
		{
			gameObject.transform.eulerAngles = new Vector3(0.0f, 0.0f, (270.0f * BathTempMgr.coldWater));
		}
		else
		{
			gameObject.transform.eulerAngles = new Vector3(0.0f, 0.0f, (270.0f * BathTempMgr.bolingWater));
		}
	}
	/// <summary>
	/// Previous frame's val in UpDownMode, compared against the new val to tell the drag direction.
	/// </summary>
	private float m_OldMoveRate;
	private float m_SETimer = 0.0f;
}
