// Stand-in for the JNI bridge the game's AndroidMesWindow calls (the Android device's message
// box). No Java VM here: handles stand for Java objects and strings, IDs for fields and methods.
// A message box prints its title, text and buttons and is closed at once with its first button,
// so IsEnd answers true and GetBtnIndex 0.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class JNI
{
	// Handle n is s_Objects[n]; 0 is Java's null.
	static readonly List<object> s_Objects = new List<object> { null };
	// Field and method ID n is s_Ids[n] (the member's name).
	static readonly List<string> s_Ids = new List<string> { null };

	static IntPtr Handle(object value)
	{
		s_Objects.Add(value);
		return new IntPtr(s_Objects.Count - 1);
	}

	static string Text(IntPtr handle)
	{
		long n = handle.ToInt64();
		return n > 0 && n < s_Objects.Count ? s_Objects[(int)n] as string : null;
	}

	static int Id(string name)
	{
		int id = s_Ids.IndexOf(name);
		if (id < 0)
		{
			s_Ids.Add(name);
			id = s_Ids.Count - 1;
		}
		return id;
	}

	static string Member(int id)
	{
		return id > 0 && id < s_Ids.Count ? s_Ids[id] : null;
	}

	public static IntPtr FindClass(string name) { return Handle(new object()); }
	public static int GetStaticFieldID(IntPtr clazz, string name, string sig) { return Id(name); }
	public static IntPtr GetStaticObjectField(IntPtr clazz, int fieldID) { return Handle(new object()); }
	public static int GetMethodID(IntPtr clazz, string name, string sig) { return Id(name); }
	public static IntPtr NewObject(IntPtr clazz, int methodID, params IntPtr[] args) { return Handle(new object()); }
	public static IntPtr NewGlobalRef(IntPtr obj) { return obj; }
	public static IntPtr NewStringUTF(string bytes) { return Handle(bytes ?? ""); }

	public static void CallVoidMethod(IntPtr obj, int methodID, params IntPtr[] args)
	{
		if (Member(methodID) != "MsgBox" || args.Length < 3)
		{
			return;
		}
		string buttons = Text(args[2]);
		for (int i = 3; i < args.Length; i++)
		{
			buttons += " / " + Text(args[i]);
		}
		Debug.Log("Message box: [" + Text(args[0]) + "] " + Text(args[1]) + " (" + buttons + ") closed with " + Text(args[2]));
	}

	public static int CallBooleanMethod(IntPtr obj, int methodID, params IntPtr[] args)
	{
		// Every box closes at once.
		return Member(methodID) == "IsEnd" ? 1 : 0;
	}

	public static int CallIntMethod(IntPtr obj, int methodID, params IntPtr[] args)
	{
		// Every box closes with its first button.
		return 0;
	}
}
