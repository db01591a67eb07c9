// The host's part of Unity for the GameMain scene: makes the scene's root objects, runs frames,
// feeds the finger, and reads back the game's values (state) and texts (show).
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class GameMainScene
{
	/// One frame of game time.
	public const float FrameTime = 1.0f / 30.0f;

	/// Starts the engine anew (PlayerPrefs in prefsPath) and loads the scene's root objects.
	public static void Load(string prefsPath, int seed)
	{
		EngineHost.Reset(prefsPath, seed);
		EngineHost.BeginScene();
		new GameObject("CameraMgr").AddComponent<CameraMgr>();
		new GameObject("GameCommonObject").AddComponent<GameCommonObject>();
		new GameObject("GameMain").AddComponent<GameMain>();
		new GameObject("RecoverPotGet").AddComponent<RecoverPotGet>();
		new GameObject("FoxAnalyticsSession").AddComponent<FoxAnalyticsSession>();
		EngineHost.EndScene();
	}

	/// Whether the game has asked for another scene (the run ends there).
	public static bool levelRequested { get { return Application.s_RequestedLevel != null; } }

	public static void Wait(float seconds)
	{
		for (float t = 0f; t < seconds - 1e-4f && !levelRequested; t += FrameTime) EngineHost.Frame(FrameTime);
	}

	/// An active object by name; "A/B" is a B under an A. One with a collider wins.
	public static GameObject Find(string path)
	{
		string[] names = path.Split('/');
		GameObject found = null;
		foreach (GameObject go in EngineHost.Objects())
		{
			if (go.name != names[names.Length - 1] || !go.activeInHierarchy || !Under(go.transform.parent, names, names.Length - 2)) continue;
			if (found == null || (found.GetComponent<BoxCollider>() == null && go.GetComponent<BoxCollider>() != null)) found = go;
		}
		return found;
	}
	static bool Under(Transform t, string[] names, int i)
	{
		if (i < 0) return true;
		for (; t != null; t = t.parent) if (t.name == names[i]) return Under(t.parent, names, i - 1);
		return false;
	}

	/// The screen point of an object, through the GUI camera.
	public static Vector3 ScreenPoint(GameObject go)
	{
		Camera cam = GameObject.Find("GUICamera").camera;
		BoxCollider box = go.GetComponent<BoxCollider>();
		Vector3 p = go.transform.position;
		if (box != null) p = p + Vector3.Scale(box.center, go.transform.lossyScale);
		return cam.WorldToScreenPoint(p);
	}

	public static bool Tap(string name)
	{
		GameObject go = Find(name);
		if (go == null) return false;
		Vector3 p = ScreenPoint(go);
		EngineHost.SetPointer(true, p);
		EngineHost.Frame(FrameTime);
		EngineHost.SetPointer(false, p);
		EngineHost.Frame(FrameTime);
		EngineHost.Frame(FrameTime);
		return true;
	}

	public static bool Drag(string name, float dx, float dy)
	{
		GameObject go = Find(name);
		if (go == null) return false;
		Vector3 p = ScreenPoint(go);
		const int steps = 10;
		EngineHost.SetPointer(true, p);
		EngineHost.Frame(FrameTime);
		for (int i = 1; i <= steps; i++)
		{
			EngineHost.SetPointer(true, p + new Vector3(dx * i / steps, dy * i / steps, 0f));
			EngineHost.Frame(FrameTime);
		}
		EngineHost.SetPointer(false, p + new Vector3(dx, dy, 0f));
		EngineHost.Frame(FrameTime);
		EngineHost.Frame(FrameTime);
		return true;
	}

	/// The scene's component of type T, active or not.
	static T Scene<T>() where T : Component
	{
		foreach (GameObject go in EngineHost.Objects())
			if (go.GetComponent<T>() != null) return go.GetComponent<T>();
		return null;
	}

	/// One line of the game's own values.
	public static string State()
	{
		GameMain main = Scene<GameMain>();
		CharaMgr chara = Scene<CharaMgr>();
		StringBuilder sb = new StringBuilder();
		sb.Append("mode=").Append(main != null ? main.mode.ToString() : "-");
		sb.Append(" score=").Append(GameMgr.score);
		sb.Append(" combo=").Append(GameMgr.combo);
		sb.Append(" temp=").Append(BathTempMgr.temp.ToString("F2"));
		sb.Append(" hot=").Append(BathTempMgr.bolingWater.ToString("F2"));
		sb.Append(" cold=").Append(BathTempMgr.coldWater.ToString("F2"));
		sb.Append(" guests=").Append(chara != null ? chara.charaNumNow : 0);
		sb.Append(" meter=").Append(chara != null ? chara.playRhythm.ToString("F1") : "-");
		sb.Append(" fever=").Append(GameMgr.fever.ToString("F1"));
		sb.Append(" feverMode=").Append(GameMgr.feverMode).Append(" feverLV=").Append(GameMgr.feverLV);
		sb.Append(" event=").Append(GameMgr.eventType);
		sb.Append(" flyers=").Append(GameMgr.recoverPotNum);
		sb.Append(" gameOver=").Append(GameMgr.isGameOver);
		sb.Append(" equip=").Append(EquipmentMgr.bathLV).Append(',').Append(EquipmentMgr.faucetLV).Append(',').Append(EquipmentMgr.kraanLV).Append(',').Append(EquipmentMgr.gimmickLV);
		sb.Append(" bgm=").Append(SettingData.BGMVolume.ToString("F2"));
		sb.Append(" se=").Append(SettingData.SEVolume.ToString("F2"));
		sb.Append(" handle=").Append(SettingData.HandleMode);
		sb.Append(" tutorial=").Append(Find("TutorialUI(Clone)") != null ? "on" : "off");
		return sb.ToString();
	}

	/// The active named objects that carry text, with their text.
	public static List<string> Show()
	{
		List<string> lines = new List<string>();
		foreach (GameObject go in EngineHost.Objects())
		{
			if (!go.activeInHierarchy) continue;
			foreach (Component c in go.GetComponents())
			{
				System.Reflection.PropertyInfo p = c.GetType().GetProperty("text");
				System.Reflection.FieldInfo f = c.GetType().GetField("text");
				object text = p != null ? p.GetValue(c) : (f != null ? f.GetValue(c) : null);
				if (text is string && ((string)text).Length > 0) lines.Add(go.name + ": " + ((string)text).Replace("\n", " / "));
			}
		}
		return lines;
	}
}
