/*
 * Drives a Java ad class through static calls. Create loads the class, then Recieve, Failed,
 * Visible and InVisible forward to it. Until Create has run, the queries return 0 and the show and
 * hide calls do nothing.
 */
using System;
using UnityEngine;
public class AndroidAdMob {

    static IntPtr AndroidAdMobClass;

	public static AndroidJavaClass plugin;

	/// <summary>
	/// Alignment       Number
	/// TOP              1
	/// BOTTOM           2
	/// LEFT             4
	/// RIGHT            8
	/// CENTER           16
	/// CENTER_HORIZONTAL          32
	/// CENTER_VERTICAL              64
	/// FILL_HORIZONTAL              128
	/// FILL_VERTICAL                    256
	/// </summary>

	public static int TOP=1;
	public static int BOTTOM=2;
	public static int LEFT=4;
	public static int RIGHT=8;
	public static int CENTER=16;
	public static int CENTER_HORIZONTAL=32;
	public static int CENTER_VERTICAL=64;
	public static int FILL_HORIZONTAL=128;
	public static int FILL_VERTICAL=256;

	/// <summary>
	/// pos is passed to setAdmob unchanged, and the alignment values are distinct powers of two, so
	/// BOTTOM|CENTER_HORIZONTAL gives 2|32 = 34. Calling Create again replaces plugin with a fresh
	/// class handle.
	/// </summary>
	public static void Create(int pos, int size, string id)
	{
		plugin = new AndroidJavaClass("com.dalvador.AndroidAdmob.AndroidAdMobActivity");
		if (plugin != null)
		{
			plugin.CallStatic("Create");
			plugin.CallStatic("setAdmob",pos,size,id);
		}
	}

	public static int Recieve()
	{
		if (plugin != null)
		{
			return plugin.CallStatic<int>("Recieve");
		}
		// 0 is also what the caller gets when Create has not run.
		return 0;
	}

	public static int Failed()
	{
		if (plugin != null)
		{
			return plugin.CallStatic<int>("Failed");
		}
		return 0;
	}

	public static void Visible()
	{
		if (plugin != null)
		{
			plugin.CallStatic("Visible");
		}
	}
	
	public static void InVisible()
	{
		if (plugin != null)
		{
			plugin.CallStatic("InVisible");
		}
	}
}
