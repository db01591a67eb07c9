/*
 * Offers static message-window calls. Those that take text write each argument to the Unity log as
 * a separate entry. The other calls do nothing, except CheckMessageEnd, which returns a constant.
 * The native functions are bound through DllImport("__Internal"), the statically linked plugin
 * convention on iOS.
 */
using System.Runtime.InteropServices;
using UnityEngine;
public class iOSMesWindow
{
	[DllImport("__Internal")]
	private static extern void MesWindowInit();

	[DllImport("__Internal")]
	private static extern void SetMesWindow(string title, string mes);

	[DllImport("__Internal")]
	private static extern int CheckMesWindowEnd();

	[DllImport("__Internal")]
	private static extern void MesWindowRelease();

	[DllImport("__Internal")]
	private static extern void MesWindowClr();

	[DllImport("__Internal")]
	private static extern void SetWaitMesWindow(string title, string mes);

	[DllImport("__Internal")]
	private static extern void EndWaitMesWindow();

	[DllImport("__Internal")]
	private static extern void SetMesSelect(string title, string mes, string ok, string cancel);

	public static void Initialize()
	{
	}

	public static void SetMessage(string title, string mes)
	{
		Debug.Log(title);
		Debug.Log(mes);
	}

	public static void MessageClr()
	{
	}

	/// <summary>
	/// Returns 1 on every call, whatever SetMessage or SetWaitMessage did before it.
	/// </summary>
	public static int CheckMessageEnd()
	{
		return 1;
	}

	public static void SetWaitMessage(string title, string mes)
	{
		Debug.Log(title);
		Debug.Log(mes);
	}

	public static void EndWaitMessage()
	{
	}

	public static void MesRelease()
	{
	}

	/// <summary>
	/// Logs four separate entries in argument order: title, mes, ok, then cancel.
	/// </summary>
	public static void SetMessageSelect(string title, string mes, string ok, string cancel)
	{
		Debug.Log(title);
		Debug.Log(mes);
		Debug.Log(ok);
		Debug.Log(cancel);
	}
}
