// Stand-in for Unity's AndroidJavaObject / AndroidJavaClass (calls into Java on the Android
// device), used by the game's AndroidCircleIndicator (the spinner) and AndroidAdMob. No Java VM
// here: each call is printed (the spinner prints its Open and Close) and answers a default value.
// In namespace UnityEngine, where Unity has them and the callers look.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public readonly string className;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
		}

		public void Call(string methodName, params object[] args)
		{
			Debug.Log("Android: " + className + "." + methodName);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}

		// An object field (UnityPlayer.currentActivity) gives a Java object; other fields their default.
		public T GetStatic<T>(string fieldName)
		{
			if (typeof(T) == typeof(AndroidJavaObject))
			{
				return (T)(object)new AndroidJavaObject(className + "." + fieldName);
			}
			return default(T);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Debug.Log("Android: " + className + "." + methodName);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			Debug.Log("Android: " + className + "." + methodName);
			return default(T);
		}
	}
}
