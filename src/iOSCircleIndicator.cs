/*
 * Exposes static Open and Close calls, and neither method body performs any action.
 */
using UnityEngine;

public class iOSCircleIndicator
{
	public static void Open()
	{
	}

	public static void Close()
	{
	}
}
