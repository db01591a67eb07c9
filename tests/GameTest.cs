// Runs the game the way the Player does: a fresh PlayerPrefs file, the GameMain scene, frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected readonly string m_Prefs = Path.Combine(Path.GetTempPath(), "bath-test-" + Guid.NewGuid().ToString("N") + ".txt");

	/// The game's static values as a new process has them; the outside services' stand-ins keep theirs
	/// but for the game's subscriptions to their events.
	static readonly string[] s_Outside = { "AbstractManager", "AndroidJavaObject", "AndroidJavaClass", "FoxPlugin", "GoogleIAB", "GoogleIABManager", "JNI", "PropeAd", "PropeIcon", "TapjoyPlugin" };
	static readonly List<KeyValuePair<FieldInfo, object>> s_Statics = Snapshot();

	static List<KeyValuePair<FieldInfo, object>> Snapshot()
	{
		List<KeyValuePair<FieldInfo, object>> list = new List<KeyValuePair<FieldInfo, object>>();
		foreach (Type t in typeof(GameMain).Assembly.GetTypes())
		{
			if (t.ContainsGenericParameters) continue;
			bool outside = Array.IndexOf(s_Outside, t.Name) >= 0;
			RuntimeHelpers.RunClassConstructor(t.TypeHandle);
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral && !f.IsInitOnly && (!outside || typeof(Delegate).IsAssignableFrom(f.FieldType))) list.Add(new KeyValuePair<FieldInfo, object>(f, Copy(f.GetValue(null))));
		}
		return list;
	}
	static object Copy(object value) { Array a = value as Array; return a != null ? a.Clone() : value; }

	/// Starts (or restarts, keeping the saved game) the scene, as a new process of the game.
	protected void Boot(int seed = 1)
	{
		foreach (KeyValuePair<FieldInfo, object> kv in s_Statics) kv.Key.SetValue(null, Copy(kv.Value));
		GameMainScene.Load(m_Prefs, seed);
	}

	protected static void Wait(float seconds) { GameMainScene.Wait(seconds); }

	public void Dispose()
	{
		Assert.Empty(EngineHost.s_Errors);
		if (File.Exists(m_Prefs)) File.Delete(m_Prefs);
	}
}
