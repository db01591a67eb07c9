// Runs the game the way the Player does: a fresh PlayerPrefs file, the GameMain scene, frames.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected readonly string m_Prefs = Path.Combine(Path.GetTempPath(), "bath-test-" + Guid.NewGuid().ToString("N") + ".txt");

	/// Starts (or restarts, keeping the saved game) the scene.
	protected void Boot(int seed = 1)
	{
		GameMainScene.Load(m_Prefs, seed);
	}

	protected static void Wait(float seconds) { GameMainScene.Wait(seconds); }

	public void Dispose()
	{
		Assert.Empty(EngineHost.s_Errors);
		if (File.Exists(m_Prefs)) File.Delete(m_Prefs);
	}
}
