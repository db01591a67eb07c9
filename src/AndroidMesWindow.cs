/*
 * Start builds a Java message-box object around the current activity, holds it by global reference
 * and caches its method IDs. A Set call shows a box only while m_state is 0 and then sets it to 1.
 * CheckMessageEnd is polled until the box ends; it then resets m_state to 0 and returns the button
 * index plus one, so 0 means still open.
 */
using UnityEngine;
using System;


/// <summary>
/// Bridges to a Java message box through raw JNI. The static wrappers do nothing without an
/// instance, and Start must have run before any message call, since it fills MsgBoxObj and the
/// method IDs.
/// </summary>
public class AndroidMesWindow : MonoBehaviour {
	/// <summary>
	/// Awake sets this to this component. The static wrappers test it with Unity's object truth
	/// check, so they also skip when it is destroyed.
	/// </summary>
	public static AndroidMesWindow instance;
	IntPtr MsgBoxObj;

	int ptr_msgBox1;
	int ptr_msgBox2;
	int ptr_getBtnIndex;
	int ptr_IsEnd;

	/// <summary>
	/// Takes only two values: 0 means no box is open and 1 means one is awaiting CheckMessageEnd.
	/// While it is 1, further Set calls are ignored.
	/// </summary>
	int m_state=0;

	void Awake(){
		instance = gameObject.GetComponent<AndroidMesWindow>();
	}

	void Start () {
		IntPtr unityClass = JNI.FindClass("com/unity3d/player/UnityPlayer");
		
		int fieldID = JNI.GetStaticFieldID(unityClass,"currentActivity","Landroid/app/Activity;");
		
		IntPtr	activity = JNI.GetStaticObjectField(unityClass,fieldID);
		IntPtr	msg_box = JNI.FindClass("com/dalvador/MsgBox/AndroidMsgBoxActivity");
		Debug.Log("find class tester: " + msg_box);
		
		int methodID = JNI.GetMethodID(msg_box,"<init>","(Landroid/app/Activity;)V");
		Debug.Log("mid class tester: " + methodID);

		IntPtr obj = JNI.NewObject(msg_box, methodID, activity);
		Debug.Log("obj class tester: " + obj);

		// A local reference from NewObject is not guaranteed to stay valid across later JNI calls,
		// so the global reference keeps MsgBoxObj usable from the Set and Check methods.
		MsgBoxObj = JNI.NewGlobalRef(obj);
		
		Debug.Log("Msg box tester");

		// The two MsgBox overloads differ only in signature: three strings give one button, and
		// four strings give two.
		ptr_msgBox1 = JNI.GetMethodID(msg_box,"MsgBox","(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
		ptr_msgBox2 = JNI.GetMethodID(msg_box,"MsgBox","(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
		ptr_getBtnIndex = JNI.GetMethodID(msg_box,"GetBtnIndex","()I");
		ptr_IsEnd = JNI.GetMethodID(msg_box,"IsEnd","()Z");
		
		m_state=0;
	}

	void Update(){
		switch(m_state){
		case 0:
			break;
		case 1:
			break;
		}

	}

	public static void SetMessage(string title,string mes){
		if (!instance)return;
		instance._SetMessage(title,mes);
	}

	public static void SetMesSelect(string title,string mes){
		if (!instance)return;
		instance._SetMesSelect(title,mes);
	}

	public static void SetMesSelect(string title,string mes,string ok,string cancel){
		if (!instance)return;
		instance._SetMesSelect(title,mes,ok,cancel);
	}

	public static int CheckMessageEnd(){
		// Without an instance this returns 1, which callers read as a finished box with button
		// index 0.
		if (!instance)return 1;
		return instance._CheckMessageEnd();
	}

	public void _SetMessage(string title,string mes){
		if (m_state==0){
			IntPtr p_title = JNI.NewStringUTF(title);
			IntPtr p_mes = JNI.NewStringUTF(mes);
			// This box always shows a single fixed OK button.
			IntPtr p_ok = JNI.NewStringUTF("OK");
			JNI.CallVoidMethod(MsgBoxObj,ptr_msgBox1,p_title,p_mes,p_ok);
			m_state=1;
		}

	}

	public void _SetMesSelect(string title,string mes){
		if (m_state==0){
			IntPtr p_title = JNI.NewStringUTF(title);
			IntPtr p_mes = JNI.NewStringUTF(mes);
			IntPtr p_ok = JNI.NewStringUTF("OK");
			IntPtr p_cancel = JNI.NewStringUTF("CANCEL");
			JNI.CallVoidMethod(MsgBoxObj,ptr_msgBox2,p_title,p_mes,p_ok,p_cancel);
			m_state=1;
		}
		
	}

	public void _SetMesSelect(string title,string mes,string ok,string cancel){
		if (m_state==0){
			IntPtr p_title = JNI.NewStringUTF(title);
			IntPtr p_mes = JNI.NewStringUTF(mes);
			IntPtr p_ok = JNI.NewStringUTF(ok);
			IntPtr p_cancel = JNI.NewStringUTF(cancel);
			JNI.CallVoidMethod(MsgBoxObj,ptr_msgBox2,p_title,p_mes,p_ok,p_cancel);
			m_state=1;
		}
		
	}

	
	public int _CheckMessageEnd(){
		int ret = 0;
		// JNI booleans come back as int, so any nonzero value means ended. For example, if
		// GetBtnIndex gives 1, this returns 2.
		int r = JNI.CallBooleanMethod(MsgBoxObj,ptr_IsEnd);
		if (r!=0){
			m_state=0;
			ret = JNI.CallIntMethod(MsgBoxObj,ptr_getBtnIndex);
			ret++;
		}
		return ret;
	}
}
