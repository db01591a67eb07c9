// Stand-in for the Prope ad plugins (PropeAd, PropeIcon). No ad network here: the click state is
// recorded, and there are no icons to show or click.
using UnityEngine;

public static class PropeAd
{
	// The screen the game last reported (GameMain, GameOver, ShopMenu, ...).
	public static string clickState;

	public static void SetClickState(string state)
	{
		clickState = state;
	}
}

public static class PropeIcon
{
	static readonly Texture2D[] s_Icons = new Texture2D[0];

	public static Texture2D[] GetIconList()
	{
		return s_Icons;
	}

	public static void ClickIcon(int index)
	{
		Debug.Log("PropeIcon: icon " + index + " clicked");
	}
}
