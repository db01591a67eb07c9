// Stand-in for the F.O.X analytics plugin (FoxPlugin). No analytics server here: each event sent
// is recorded in FoxPlugin.sentEvents and printed.
using System.Collections.Generic;
using UnityEngine;

public static class FoxPlugin
{
	public static readonly List<string> sentEvents = new List<string>();

	static void Send(string fox)
	{
		sentEvents.Add(fox);
		Debug.Log("FoxPlugin: " + fox);
	}

	public static void sendStartSession()
	{
		Send("StartSession");
	}

	public static void sendEndSession()
	{
		Send("EndSession");
	}

	public static void sendLtv(int ltvId)
	{
		Send("Ltv " + ltvId);
	}
}
