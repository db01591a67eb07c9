// Stand-in for the Tapjoy plugin (TapjoyPlugin, and the TapjoyEvent type the game's Tapjoy.cs
// names; built with the game, whose Tapjoy.cs holds TapjoyViewType). No Tapjoy server here:
// connecting prints; the points held are testTapPoints, 0 unless a test sets them; the offer wall
// closes at once. Answers come at once, inside the call.
// Test hook: TapjoyPlugin.testTapPoints.
using System;
using UnityEngine;

public static class TapjoyPlugin
{
	// The points held on the (absent) Tapjoy server.
	public static int testTapPoints;

	public static event Action<TapjoyViewType> viewClosed;
	public static event Action<int> getTapPointsSucceeded;
	public static event Action spendTapPointsFailed;
	public static event Action<int> spendTapPointsSucceeded;

	public static void RequestTapjoyConnect(string appId, string secretKey)
	{
		Debug.Log("Tapjoy: connected (" + appId + ")");
	}

	public static void GetTapPoints()
	{
		if (getTapPointsSucceeded != null) getTapPointsSucceeded(testTapPoints);
	}

	// Answers with the points left.
	public static void SpendTapPoints(int points)
	{
		if (points < 0 || points > testTapPoints)
		{
			Debug.Log("Tapjoy: cannot spend " + points + " of " + testTapPoints + " points");
			if (spendTapPointsFailed != null) spendTapPointsFailed();
			return;
		}
		testTapPoints -= points;
		Debug.Log("Tapjoy: spent " + points + " points, " + testTapPoints + " left");
		if (spendTapPointsSucceeded != null) spendTapPointsSucceeded(testTapPoints);
	}

	public static void ShowOffers()
	{
		Debug.Log("Tapjoy: offer wall shown and closed");
		if (viewClosed != null) viewClosed(TapjoyViewType.OFFERWALL);
	}
}

// A named Tapjoy event, answered through ITapjoyEvent; the game only names the type.
public class TapjoyEvent
{
	public readonly string eventName;

	public TapjoyEvent(string eventName)
	{
		this.eventName = eventName;
	}
}
