/*
 * Wraps Unity's touch input so callers can read touches by position in the current frame's list or
 * by finger ID, each time as a newly built GameInputData. GetInputFromIndex converts one Touch,
 * and GetInput searches the current touches for a matching ID. Both read live Input state, so
 * their results describe the current frame only.
 */
using System;
using UnityEngine;

/// <summary>
/// 入力関連について
/// </summary>

public class GameInputData
{
	/// <summary>
	/// Copied from Touch.fingerId. GetInput matches on it, and HandleInput keeps it to follow one
	/// finger across frames.
	/// </summary>
	public int InputID;	//!< 入力を識別するID
	public Vector3 Pos;	//!< 座標
	public eGameInputState State;	//!< 入力の状態
}

/// <summary>
/// 入力の状態.
/// </summary>
public enum eGameInputState
{
	Up,	//!< 指がはなれた
	Down,	//!< 指が触れた
	Press,	//!< 指がおしている
	Enter,	//!< 指が当たっていなかったがあたった
	Leave,	//!< 指があたっていたが離れた
};

/// <summary>
/// 入力処理
/// </summary>
public class GameInput
{
	//########################################################
	/// <summary>入力数を返す</summary>
	/// <returns>入力数</returns>
	//########################################################
	public static int GetInputCount()
	{
		return Input.touchCount;
	}

	//########################################################
	/// <summary>指定添え字からデータを取り出す</summary>
	/// <param name="Index">添え字</param>
	//########################################################
	public static GameInputData GetInputFromIndex(int Index)
	{
		// An index at or past the touch count yields null instead of calling Input.GetTouch out of
		// range.
		if(GameInput.GetInputCount() <= Index)
		{
			return null;
		}

		GameInputData data = new GameInputData();
		Touch touch = Input.GetTouch(Index);
		data.InputID = touch.fingerId;
		data.Pos = touch.position;
		// Only Down, Press or Up is produced here. Ended, Canceled and any other phase fall to Up.
		switch(touch.phase)
		{
		case TouchPhase.Began:
			data.State = eGameInputState.Down;
			break;
		case TouchPhase.Stationary:
		case TouchPhase.Moved:
			data.State = eGameInputState.Press;
			break;
		default:
			data.State = eGameInputState.Up;
			break;
		};

		return data;
	}

	//########################################################
	/// <summary>指定IDからデータを引っ張ってくる</summary>
	/// <param name="InputID">Input I.</param>
	//########################################################
	public static GameInputData GetInput(int InputID)
	{
		for(int i = 0; i < GameInput.GetInputCount(); i++)
		{
			GameInputData input = GameInput.GetInputFromIndex(i);
			if(input.InputID == InputID)
			{
				return input;
			}
		}
		return null;
	}
}
